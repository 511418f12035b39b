// Game server stand-in, the player sheet, guilds and families, over <data>/game/:
// - Sheet.txt (hero id, nobility rank, best battle level, family id, mate hero id, then the user attributes life,
//   max life, mana, max mana, attack, defence, magic attack, magic defence, the element points power, earth, wood,
//   water, then the talent bonuses to attack, defence, magic attack, magic defence): the nobility (18) and the
//   attributes (0-3, 5-12) join the hero's attributes that the login sends (1010);
// - Families.txt (family id, name), Guilds.txt (guild id, name, leader hero id, level, fund, population),
//   GuildMembers.txt (hero id, guild id, member title type, rank, contributions: battle, money, education, pet,
//   e-money, build).
// Every CppMsgPlayer (1014) of a hero comes from PlayerOf: szBuf name and mate's name, guild, title, rank, family,
// nobility, best battle level. After login: 1008 guild attributes, 1006 guild name (action 1, idTarget the
// guild), 1009 contributions (types 1-6), 2053 family (action 1). Asked: 1070 CppMsgAction2 action 1 -> dwData the
// best battle level; 1071 CppMsgDataArray action 1 -> the talent bonuses (usShort attribute ids 1-4, nLong values);
// 1002 action 9837 (idTarget) -> the hero's 1014 if logged in, else action 9837 with unDir 1 (offline); action
// 9576 (dwData) -> the equipment (1024) of that hero if logged in; 1015 kind 1 (a name) -> 1014, equipment, guild
// name and family name (2051 action 16, idTarget the hero) of that hero if logged in, else 9837 offline;
// 1005 a name -> 1005 CppMsgSynMemberInfo of that hero when in the asker's guild.
using CppMsg;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class GameSheet
{
    private const uint ActionQueryEquipment = 9576;
    private const uint ActionQueryPlayerInfo = 9837;
    private const uint NameQueryDetail = 1;
    private const uint ActionSyndicateName = 1;
    private const uint ActionBestBattle = 1;
    private const uint ActionTalentAddAttr = 1;
    private const uint ActionFamilyNameSet = 16;
    private const uint ActionSetFamilyInfo = 1;
    private const uint AttribNobility = 18;
    private const string SheetKey = "GameSheet.Sheet";
    private const string MemberKey = "GameSheet.Member";
    // The user attribute types of Sheet.txt's columns 5 to 16.
    private static readonly uint[] s_AttribTypes = { 0, 1, 2, 3, 5, 6, 7, 8, 9, 10, 11, 12 };

    private class Sheet
    {
        public uint Nobility;
        public uint BestBattle;
        public uint FamilyId;
        public string FamilyName = "";
        public string MateName = "";
        public long[] TalentAdds;
    }

    private class Member
    {
        public uint GuildId;
        public string GuildName;
        public string LeaderName;
        public uint GuildLevel;
        public long Fund;
        public uint Population;
        public uint Title;
        public uint Rank;
        public int[] Proffers;
    }

    public static void Register(ServerHost host)
    {
        string dir = Path.Combine(host.DataDir, "game");
        Dictionary<uint, string> families = GameServer.ReadTable(Path.Combine(dir, "Families.txt")).ToDictionary(row => uint.Parse(row[0]), row => row[1]);
        Dictionary<uint, string[]> guilds = GameServer.ReadTable(Path.Combine(dir, "Guilds.txt")).ToDictionary(row => uint.Parse(row[0]));
        foreach (string[] row in GameServer.ReadTable(Path.Combine(dir, "Sheet.txt")))
        {
            GameHero hero = host.Game.Heroes.FirstOrDefault(h => h.Id == uint.Parse(row[0]));
            GameHero mate = host.Game.Heroes.FirstOrDefault(h => h.Id == uint.Parse(row[4]));
            if (hero == null)
            {
                continue;
            }
            Sheet sheet = new Sheet
            {
                Nobility = uint.Parse(row[1]),
                BestBattle = uint.Parse(row[2]),
                FamilyId = uint.Parse(row[3]),
                MateName = mate != null ? mate.Name : "",
                TalentAdds = row.Skip(17).Take(4).Select(long.Parse).ToArray(),
            };
            families.TryGetValue(sheet.FamilyId, out sheet.FamilyName);
            hero.State[SheetKey] = sheet;
            hero.Attribs[AttribNobility] = sheet.Nobility;
            for (int i = 0; i < s_AttribTypes.Length; i++)
            {
                hero.Attribs[s_AttribTypes[i]] = uint.Parse(row[5 + i]);
            }
        }
        foreach (string[] row in GameServer.ReadTable(Path.Combine(dir, "GuildMembers.txt")))
        {
            GameHero hero = host.Game.Heroes.FirstOrDefault(h => h.Id == uint.Parse(row[0]));
            string[] guild = guilds[uint.Parse(row[1])];
            GameHero leader = host.Game.Heroes.FirstOrDefault(h => h.Id == uint.Parse(guild[2]));
            if (hero == null)
            {
                continue;
            }
            hero.State[MemberKey] = new Member
            {
                GuildId = uint.Parse(guild[0]),
                GuildName = guild[1],
                LeaderName = leader != null ? leader.Name : "",
                GuildLevel = uint.Parse(guild[3]),
                Fund = long.Parse(guild[4]),
                Population = uint.Parse(guild[5]),
                Title = uint.Parse(row[2]),
                Rank = uint.Parse(row[3]),
                Proffers = row.Skip(4).Take(6).Select(int.Parse).ToArray(),
            };
        }

        host.Game.LoggedIn += client => SendOwnGuildAndFamily(client);

        host.Game.OnAction(ActionQueryPlayerInfo, (client, msg) =>
        {
            GameClient other = host.Game.FindClient(msg.idTarget);
            ServerHost.Log("game sheet: {0} views player {1} ({2})", client.Hero.Name, msg.idTarget, other != null ? "online" : "offline");
            if (other != null)
            {
                client.Send(1014, PlayerOf(other.Hero));
            }
            else
            {
                SendOffline(client, msg.idTarget);
            }
        });

        host.Game.OnAction(ActionQueryEquipment, (client, msg) =>
        {
            GameClient other = host.Game.FindClient(msg.dwData);
            if (other != null)
            {
                SendEquipment(client, other.Hero);
            }
        });

        host.Game.OnName(NameQueryDetail, (client, msg) =>
        {
            string strName = msg.szBufs.Count > 0 ? GameServer.Gb2312.GetString(msg.szBufs[0]) : "";
            GameClient other = host.Game.FindClient(strName);
            ServerHost.Log("game sheet: {0} asks the details of {1} ({2})", client.Hero.Name, strName, other != null ? "online" : "offline");
            if (other == null)
            {
                SendOffline(client, 0);
                return;
            }
            client.Send(1014, PlayerOf(other.Hero));
            SendEquipment(client, other.Hero);
            Member member = MemberOf(other.Hero);
            if (member != null)
            {
                SendGuildName(client, member);
            }
            Sheet sheet = SheetOf(other.Hero);
            if (sheet != null && sheet.FamilyId != 0)
            {
                CppMsgFamily family = new CppMsgFamily { usAction = ActionFamilyNameSet, idTarget = other.Hero.Id, dwData = sheet.FamilyId };
                family.szBuf.Add(GameServer.Gb2312.GetBytes(sheet.FamilyName));
                client.Send(2051, family);
            }
        });

        host.Game.On<CppMsgAction2>(1070, (client, msg) =>
        {
            Sheet sheet = SheetOf(client.Hero);
            if (msg.usAction == ActionBestBattle)
            {
                client.Send(1070, new CppMsgAction2 { usAction = ActionBestBattle, idUser = client.Hero.Id, dwData = sheet != null ? sheet.BestBattle : 0 });
            }
        });

        host.Game.On<CppMsgDataArray>(1071, (client, msg) =>
        {
            Sheet sheet = SheetOf(client.Hero);
            if (msg.ucAction != ActionTalentAddAttr || sheet == null)
            {
                return;
            }
            CppMsgDataArray answer = new CppMsgDataArray { ucAction = ActionTalentAddAttr, ucAmout = (uint)sheet.TalentAdds.Length };
            for (int i = 0; i < sheet.TalentAdds.Length; i++)
            {
                answer.usShort.Add((uint)i + 1);
                answer.nLong.Add(sheet.TalentAdds[i]);
            }
            client.Send(1071, answer);
        });

        host.Game.On<CppMsgSynMemberInfo>(1005, (client, msg) =>
        {
            string strName = GameServer.Gb2312.GetString(msg.szName ?? new byte[0]);
            GameHero other = host.Game.Heroes.FirstOrDefault(h => h.Name == strName);
            Member mine = MemberOf(client.Hero);
            Member member = other != null ? MemberOf(other) : null;
            if (mine == null || member == null || member.GuildId != mine.GuildId)
            {
                ServerHost.Log("game sheet: {0} looks up {1}, not in the guild", client.Hero.Name, strName);
                return;
            }
            Sheet sheet = SheetOf(other);
            client.Send(1005, new CppMsgSynMemberInfo
            {
                szName = GameServer.Gb2312.GetBytes(other.Name),
                szMate = GameServer.Gb2312.GetBytes(sheet != null ? sheet.MateName : ""),
                usRank = member.Rank,
                ucProfession = other.Profession,
                ucNobilityRank = sheet != null ? sheet.Nobility : 0,
                ucLevel = other.Level,
                dwLookFace = other.LookFace,
                nStatus = host.Game.FindClient(other.Id) != null ? 1 : 0,
            });
        });
    }

    /// <summary>The hero as a CppMsgPlayer: look, level, name and mate's name, guild, family, nobility, battle level.</summary>
    public static CppMsgPlayer PlayerOf(GameHero hero)
    {
        CppMsgPlayer player = new CppMsgPlayer { id = hero.Id, ucUserLevel = hero.Level, ucUserProfession = hero.Profession, dwLookFace = hero.LookFace };
        Sheet sheet = SheetOf(hero);
        Member member = MemberOf(hero);
        player.szBuf.Add(GameServer.Gb2312.GetBytes(hero.Name));
        player.szBuf.Add(GameServer.Gb2312.GetBytes(sheet != null ? sheet.MateName : ""));
        if (sheet != null)
        {
            player.ucNobilityRank = sheet.Nobility;
            player.usBattleLev = sheet.BestBattle;
            player.idFamily = sheet.FamilyId;
        }
        if (member != null)
        {
            player.idSyn = member.GuildId;
            player.ucMemberTitle = member.Title;
            player.usSynRank = member.Rank;
        }
        return player;
    }

    private static Sheet SheetOf(GameHero hero)
    {
        object sheet;
        hero.State.TryGetValue(SheetKey, out sheet);
        return (Sheet)sheet;
    }

    private static Member MemberOf(GameHero hero)
    {
        object member;
        hero.State.TryGetValue(MemberKey, out member);
        return (Member)member;
    }

    private static void SendOwnGuildAndFamily(GameClient client)
    {
        Member member = MemberOf(client.Hero);
        if (member != null)
        {
            client.Send(1008, new CppMsgSyndicateAttributeInfo
            {
                idSyndicate = member.GuildId,
                szLeader = GameServer.Gb2312.GetBytes(member.LeaderName),
                ucLevel = member.GuildLevel,
                n64SyndicateFund = member.Fund,
                dwSyndicatePopulation = member.Population,
                ucMemberTitle = member.Title,
                usRank = member.Rank,
                nProffer = member.Proffers.Sum(),
            });
            SendGuildName(client, member);
            CppMsgSynProfferAttrib proffers = new CppMsgSynProfferAttrib { idUser = client.Hero.Id };
            for (int i = 0; i < member.Proffers.Length; i++)
            {
                proffers.setProfferAttribs.Add(new CppMsgST_SYNPROFFERATTRIB { usAttributeType = (uint)i + 1, nAttributeData = member.Proffers[i] });
            }
            client.Send(1009, proffers);
        }
        Sheet sheet = SheetOf(client.Hero);
        if (sheet != null && sheet.FamilyId != 0)
        {
            CppMsgFamilyAttrInfo family = new CppMsgFamilyAttrInfo { usAction = ActionSetFamilyInfo, idFamily = sheet.FamilyId };
            family.szName.Add(GameServer.Gb2312.GetBytes(sheet.FamilyName));
            client.Send(2053, family);
        }
    }

    private static void SendGuildName(GameClient client, Member member)
    {
        CppMsgSyndicate name = new CppMsgSyndicate { usAction = ActionSyndicateName, idTarget = member.GuildId };
        name.szBufs.Add(GameServer.Gb2312.GetBytes(member.GuildName));
        client.Send(1006, name);
    }

    // The hero's equipped items (position 1-12) as 1024 messages to the client.
    private static void SendEquipment(GameClient client, GameHero hero)
    {
        foreach (CppMsgItemInfo item in GameItems.ItemsOf(hero).Where(item => item.ucPosition != 0))
        {
            client.Send(GameItems.MsgItemInfo, item);
        }
    }

    private static void SendOffline(GameClient client, uint idTarget)
    {
        client.Send(1002, new CppMsgMsgAction { usAction = ActionQueryPlayerInfo, idTarget = idTarget, unDir = 1 });
    }
}
