// Game server stand-in, the market's booths 1..98: <data>/game/Booths.txt (booth number, owner's name: the booths
// open) and <data>/game/BoothItems.txt (booth number, item id, item type, amount, price, gold or emoney, and for a
// pet its attributes as type=value, the types of the client's MsgEudemonAttrib.eEUDATTR). Tab-separated, '#'
// starts a comment line.
// 1060 CppMsgItem asks for a booth: usAction 1 the booth numbered id, 2 the next open booth after id, 3 the
// previous one before id (id 0: counted from the number asked for last; the numbers wrap around). Answer: 1061
// CppMsgName {dwData = booth number, 0 when it is not open; szBufs[0] = owner}, then each item as 1062
// CppMsgItemInfoEx {idOwner = booth number; ucAction 5 for an e-money price}, then each pet's attributes as 2037
// CppMsgEudemonAttrib {idUser = 14 (a remote booth's pet), idEudemon = item id}.
// Booths.txt is read again each second: a booth whose line has gone is closed, and the clients viewing it (the
// booth their last query named) get 1003 CppMsgTalk on channel 2112 saying so.
using CppMsg;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

public static class GameMarket
{
    public const short MsgItem = 1060;
    public const short MsgBoothName = 1061;
    public const short MsgBoothItem = 1062;
    public const short MsgEudemonAttrib = 2037;
    private const uint ActionByNum = 1;
    private const uint ActionNext = 2;
    private const uint ActionPrev = 3;
    private const uint MaxBooth = 98;
    private const uint PriceEMoney = 5;
    private const uint QueryBoothRemote = 14;
    private const uint ChannelBoothClosed = 2112;
    private const string ViewingKey = "GameMarket.Viewing";

    public static void Register(ServerHost host)
    {
        string strBooths = Path.Combine(host.DataDir, "game", "Booths.txt");
        Dictionary<uint, string> open = ReadBooths(strBooths);
        ILookup<uint, string[]> items = GameServer.ReadTable(Path.Combine(host.DataDir, "game", "BoothItems.txt")).ToLookup(row => uint.Parse(row[0]));

        host.Game.On<CppMsgItem>(MsgItem, (client, msg) =>
        {
            uint nBooth;
            string strOwner;
            lock (open)
            {
                uint nFrom = msg.id != 0 || msg.usAction == ActionByNum ? msg.id : (client.State.TryGetValue(ViewingKey, out object viewing) ? (uint)viewing : 0);
                client.State[ViewingKey] = nFrom;
                nBooth = msg.usAction == ActionByNum ? (open.ContainsKey(nFrom) ? nFrom : 0)
                    : msg.usAction == ActionNext ? Step(open, nFrom, 1)
                    : msg.usAction == ActionPrev ? Step(open, nFrom, MaxBooth - 1) : 0;
                open.TryGetValue(nBooth, out strOwner);
            }
            ServerHost.Log("game market: {0} asks {1} from booth {2}{3}: booth {4}", client.Name, msg.usAction, msg.id, msg.dwData != 0 ? " (shown)" : "", nBooth);
            CppMsgName header = new CppMsgName { dwData = nBooth };
            if (strOwner != null)
            {
                header.szBufs.Add(GameServer.Gb2312.GetBytes(strOwner));
            }
            client.Send(MsgBoothName, header);
            foreach (string[] row in items[nBooth])
            {
                client.Send(MsgBoothItem, new CppMsgItemInfoEx
                {
                    idOwner = nBooth,
                    id = uint.Parse(row[1]),
                    dwType = uint.Parse(row[2]),
                    usAmount = uint.Parse(row[3]),
                    dwPrice = uint.Parse(row[4]),
                    ucAction = row[5] == "emoney" ? PriceEMoney : 0,
                });
            }
            foreach (string[] row in items[nBooth].Where(row => row.Length > 6))
            {
                CppMsgEudemonAttrib attrib = new CppMsgEudemonAttrib { idUser = QueryBoothRemote, idEudemon = uint.Parse(row[1]) };
                foreach (string[] pair in row[6].Split(' ').Select(s => s.Split('=')))
                {
                    attrib.setEudemonAttrib.Add(new CppMsgST_EudemonAttribInfo { dwType = uint.Parse(pair[0]), dwData = uint.Parse(pair[1]) });
                }
                attrib.dwAttributeNum = (uint)attrib.setEudemonAttrib.Count;
                client.Send(MsgEudemonAttrib, attrib);
            }
        });

        Timer timer = new Timer(_ =>
        {
            lock (open)
            {
                Dictionary<uint, string> now = ReadBooths(strBooths);
                foreach (uint nBooth in open.Keys.Where(n => !now.ContainsKey(n)).ToList())
                {
                    ServerHost.Log("game market: booth {0} closed", nBooth);
                    foreach (GameClient client in host.Game.Clients.Where(c => c.State.TryGetValue(ViewingKey, out object viewing) && (uint)viewing == nBooth))
                    {
                        SendClosed(client, nBooth);
                    }
                }
                open.Clear();
                foreach (KeyValuePair<uint, string> booth in now)
                {
                    open[booth.Key] = booth.Value;
                }
            }
        }, null, 1000, 1000);
        host.Stopped += timer.Dispose;
    }

    private static Dictionary<uint, string> ReadBooths(string strPath)
    {
        return GameServer.ReadTable(strPath).ToDictionary(row => uint.Parse(row[0]), row => row[1]);
    }

    // The first open booth from nFrom on in steps of nStep (1 forwards, 97 backwards round 1..98); 0 if none is.
    private static uint Step(Dictionary<uint, string> open, uint nFrom, uint nStep)
    {
        uint nBooth = nFrom == 0 && nStep != 1 ? 1 : nFrom;
        for (int i = 0; i < MaxBooth; i++)
        {
            nBooth = (nBooth + nStep - 1) % MaxBooth + 1;
            if (open.ContainsKey(nBooth))
            {
                return nBooth;
            }
        }
        return 0;
    }

    private static void SendClosed(GameClient client, uint nBooth)
    {
        CppMsgTalk talk = new CppMsgTalk { unTxtAttribute = ChannelBoothClosed };
        foreach (string strBuf in new[] { "SYSTEM", "ALLUSERS", "", "摊位" + nBooth + "已收摊" })
        {
            talk.szBufs.Add(GameServer.Gb2312.GetBytes(strBuf));
        }
        try
        {
            client.Send(1003, talk);
        }
        catch (System.Exception)
        {
            // The client has gone; its receive loop drops it.
        }
    }
}
