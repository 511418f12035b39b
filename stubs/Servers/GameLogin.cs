// Game server stand-in, login and the hero (heroes from <data>/game/Heroes.txt, see GameHero.Load):
// 1001 CppMsgConnect {idAccount, dwData = check value} -> 1003 CppMsgTalk on channel 2101 with the text "21"
// (no such account), "13" (wrong check value) or the hero's lock code; a lock word (ip, chgpwd, freeze,
// susKickOut) goes on channel 2115 instead, with the client's IPv4 address in dwWordsColor for "ip". Accepted:
// 2101 "ANSWER_OK", then 1011 CppMsgUserInfo, 1014 CppMsgPlayer, 1010 CppMsgUserAttrib (all of the hero's
// attributes). 1002 action 9629 logs the hero out and closes the connection. 1015 CppMsgName kind 3 checks the
// depot password (szBufs[0]): right opens the depot for the session, wrong sends action 9755 to ask again.
using CppMsg;
using System.Collections.Generic;
using System.Linq;
using System.Net;

public static class GameLogin
{
    private const uint ChannelLogin = 2101;
    private const uint ChannelLoginRefused = 2115;
    private const uint ActionLogout = 9629;
    private const uint ActionOpenStorageLock = 9755;
    private const uint NameDepotPassword = 3;
    private const string DepotOpenKey = "GameLogin.DepotOpen";

    public static void Register(ServerHost host)
    {
        host.Game.On<CppMsgConnect>(1001, (client, msg) =>
        {
            GameHero hero = host.Game.Heroes.FirstOrDefault(h => h.AccountId == msg.idAccount);
            if (hero == null)
            {
                ServerHost.Log("game login: account {0} does not exist", msg.idAccount);
                SendTalk(client, ChannelLogin, "21", 0);
                return;
            }
            if (hero.CheckValue != msg.dwData)
            {
                ServerHost.Log("game login: account {0}, wrong check value {1}", msg.idAccount, msg.dwData);
                SendTalk(client, ChannelLogin, "13", 0);
                return;
            }
            if (hero.Locked != "")
            {
                ServerHost.Log("game login: account {0}, hero {1} is locked ({2})", msg.idAccount, hero.Name, hero.Locked);
                uint nCode;
                if (uint.TryParse(hero.Locked, out nCode))
                {
                    SendTalk(client, ChannelLogin, hero.Locked, 0);
                }
                else
                {
                    SendTalk(client, ChannelLoginRefused, hero.Locked, hero.Locked == "ip" ? ToUint(client.Address) : 0);
                }
                return;
            }
            client.Hero = hero;
            ServerHost.Log("game login: account {0}, hero {1} ({2}) logged in", msg.idAccount, hero.Name, hero.Id);
            SendTalk(client, ChannelLogin, "ANSWER_OK", 0);
            client.Send(1011, new CppMsgUserInfo { ucProfession = hero.Profession, ucLevel = hero.Level, dwVipLevel = hero.VipLevel, dwLookFace = hero.LookFace });
            client.Send(1014, GameSheet.PlayerOf(hero));
            SendAttribs(client, hero.Attribs.Keys.ToList());
            host.Game.RaiseLoggedIn(client);
        });

        host.Game.OnAction(ActionLogout, (client, msg) =>
        {
            ServerHost.Log("game login: hero {0} ({1}) logged out", client.Hero.Name, client.Hero.Id);
            client.Hero = null;
            client.Close();
        });

        host.Game.OnName(NameDepotPassword, (client, msg) =>
        {
            string strPassword = msg.szBufs.Count > 0 ? GameServer.Gb2312.GetString(msg.szBufs[0]) : "";
            if (strPassword == client.Hero.DepotPassword)
            {
                ServerHost.Log("game login: hero {0}: depot password right, depot open", client.Hero.Name);
                client.State[DepotOpenKey] = true;
            }
            else
            {
                ServerHost.Log("game login: hero {0}: depot password wrong", client.Hero.Name);
                AskDepotPassword(client);
            }
        });
    }

    /// <summary>Sets one attribute of the client's hero and sends it (1010).</summary>
    public static void PushAttrib(GameClient client, uint dwType, uint dwValue)
    {
        client.Hero.Attribs[dwType] = dwValue;
        ServerHost.Log("game login: hero {0}: attribute {1} = {2}", client.Hero.Name, dwType, dwValue);
        SendAttribs(client, new List<uint> { dwType });
    }

    /// <summary>Whether the hero's depot has no password or it was given in this session.</summary>
    public static bool IsDepotOpen(GameClient client)
    {
        return client.Hero.DepotPassword == "" || client.State.ContainsKey(DepotOpenKey);
    }

    /// <summary>Asks the client for the depot password (action 9755).</summary>
    public static void AskDepotPassword(GameClient client)
    {
        client.Send(1002, new CppMsgMsgAction { usAction = ActionOpenStorageLock, idUser = client.Hero.Id });
    }

    private static void SendAttribs(GameClient client, List<uint> types)
    {
        CppMsgUserAttrib msg = new CppMsgUserAttrib { idUser = client.Hero.Id, dwAttributeNum = (uint)types.Count };
        foreach (uint dwType in types)
        {
            msg.aUserAttrib.Add(new CppMsgST_UserAttribStruct { dwType = dwType, dwData = client.Hero.Attribs[dwType] });
        }
        client.Send(1010, msg);
    }

    private static void SendTalk(GameClient client, uint unChannel, string strText, uint dwWordsColor)
    {
        CppMsgTalk talk = new CppMsgTalk { unTxtAttribute = unChannel, dwWordsColor = dwWordsColor };
        foreach (string strBuf in new[] { "SYSTEM", "ALLUSERS", "", strText })
        {
            talk.szBufs.Add(GameServer.Gb2312.GetBytes(strBuf));
        }
        client.Send(1003, talk);
    }

    // The client reads the address back with new IPAddress(uint): the first byte is the lowest.
    private static uint ToUint(IPAddress address)
    {
        byte[] bytes = address.MapToIPv4().GetAddressBytes();
        return (uint)(bytes[0] | bytes[1] << 8 | bytes[2] << 16 | bytes[3] << 24);
    }
}
