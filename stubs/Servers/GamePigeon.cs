// Game server stand-in, pigeons (paid world broadcasts) over <data>/game/:
// - PigeonSends.txt: VIP level, free sends, sends the token may pay; a hero has those of the last row at or below
//   its VIP level. They go to the client as user attributes 1080 (free) and 1081 (token) in the login's 1010.
// - PigeonCosts.txt: attribute a send is paid with (64 token, 46 e-money), amount; tried in order once the free
//   sends are used, the token only while token sends are left.
// - Pigeons.txt: the heroes' unread pigeons: hero id, sender id, sender name, cost, text.
// 1015 CppMsgName kind 2 (szBufs[0] the pigeon, "<[sender id]> text" with at most one "$[type data colour sign]$"
// link): takes a free send or the cost (pushing the changed attributes) and sends the pigeon to every logged-in
// hero as 1003 CppMsgTalk on channel 2017 (sender name, "ALLUSERS", "", the pigeon). 1002 action 9698 (idTarget the
// page) -> 1007 CppMsgMessageList: that page of the hero's unread pigeons. 1117 CppMsgEudPackage action 13 (idItem
// a pet linked in a pigeon) -> the same action with the pet (any hero's, GamePets) in setEudInfo.
using CppMsg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class GamePigeon
{
    public const uint AttribFreeTimes = 1080;
    public const uint AttribTokenTimes = 1081;
    private const uint NameSendPigeon = 2;
    private const uint ChannelPigeon = 2017;
    private const uint ActionMessageQueryList = 9698;
    private const uint EudPackagePigeonMonsterInfo = 13;
    private const int PageSize = 5;

    public static void Register(ServerHost host)
    {
        string strDir = Path.Combine(host.DataDir, "game");
        List<string[]> sends = GameServer.ReadTable(Path.Combine(strDir, "PigeonSends.txt")).ToList();
        List<string[]> costs = GameServer.ReadTable(Path.Combine(strDir, "PigeonCosts.txt")).ToList();
        List<string[]> unread = GameServer.ReadTable(Path.Combine(strDir, "Pigeons.txt")).ToList();
        foreach (GameHero hero in host.Game.Heroes)
        {
            string[] row = sends.LastOrDefault(r => uint.Parse(r[0]) <= hero.VipLevel);
            hero.Attribs[AttribFreeTimes] = row != null ? uint.Parse(row[1]) : 0;
            hero.Attribs[AttribTokenTimes] = row != null ? uint.Parse(row[2]) : 0;
        }

        host.Game.OnName(NameSendPigeon, (client, msg) =>
        {
            GameHero hero = client.Hero;
            string strPigeon = GameServer.Gb2312.GetString(msg.szBufs[0]);
            if (hero.Attribs[AttribFreeTimes] > 0)
            {
                GameLogin.PushAttrib(client, AttribFreeTimes, hero.Attribs[AttribFreeTimes] - 1);
            }
            else
            {
                string[] cost = costs.FirstOrDefault(r => hero.Attribs[uint.Parse(r[0])] >= uint.Parse(r[1])
                    && (uint.Parse(r[0]) != GameHero.AttribToken || hero.Attribs[AttribTokenTimes] > 0));
                if (cost == null)
                {
                    ServerHost.Log("game pigeon: hero {0} cannot pay for a pigeon", hero.Name);
                    return;
                }
                uint dwAttrib = uint.Parse(cost[0]);
                GameLogin.PushAttrib(client, dwAttrib, hero.Attribs[dwAttrib] - uint.Parse(cost[1]));
                if (dwAttrib == GameHero.AttribToken)
                {
                    GameLogin.PushAttrib(client, AttribTokenTimes, hero.Attribs[AttribTokenTimes] - 1);
                }
            }
            ServerHost.Log("game pigeon: hero {0} sends {1}", hero.Name, strPigeon);
            CppMsgTalk talk = new CppMsgTalk { unTxtAttribute = ChannelPigeon, dwTime = (uint)DateTimeOffset.Now.ToUnixTimeSeconds(), dwLookFace = hero.LookFace };
            foreach (string strBuf in new[] { hero.Name, "ALLUSERS", "", strPigeon })
            {
                talk.szBufs.Add(GameServer.Gb2312.GetBytes(strBuf));
            }
            foreach (GameClient other in host.Game.Clients.Where(c => c.Hero != null))
            {
                other.Send(1003, talk);
            }
        });

        host.Game.OnAction(ActionMessageQueryList, (client, msg) =>
        {
            List<string[]> pigeons = unread.Where(r => uint.Parse(r[0]) == client.Hero.Id).ToList();
            int nIndex = (int)msg.idTarget * PageSize;
            CppMsgMessageList list = new CppMsgMessageList { nPageNo = (int)msg.idTarget, usIndex = (uint)nIndex, usAmount = (uint)pigeons.Count };
            foreach (string[] r in pigeons.Skip(nIndex).Take(PageSize))
            {
                list.tMessages.Add(new CppMsgMessageList_Message_t
                {
                    idUser = uint.Parse(r[1]),
                    szName = GameServer.Gb2312.GetBytes(r[2]),
                    nAddition = int.Parse(r[3]),
                    szWords = GameServer.Gb2312.GetBytes("<[" + r[1] + "]>" + r[4]),
                });
            }
            ServerHost.Log("game pigeon: hero {0}, unread page {1}: {2} of {3}", client.Hero.Name, msg.idTarget, list.tMessages.Count, pigeons.Count);
            client.Send(1007, list);
        });

        host.Game.On<CppMsgEudPackage>(1117, (client, msg) =>
        {
            if (msg.ucAction != EudPackagePigeonMonsterInfo)
            {
                return;
            }
            GamePet pet = host.Game.Heroes.SelectMany(h => GamePets.PetsOf(h)).FirstOrDefault(p => p.Id == msg.idItem);
            if (pet == null)
            {
                ServerHost.Log("game pigeon: no pet {0}", msg.idItem);
                return;
            }
            CppMsgEudPackage answer = new CppMsgEudPackage { ucAction = EudPackagePigeonMonsterInfo, idItem = pet.Id, usSize = 1 };
            answer.setEudInfo.Add(pet.Info());
            client.Send(1117, answer);
        });
    }
}
