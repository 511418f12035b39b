// Game server stand-in, chat and the friend and enemy lists.
// Chat: 1003 CppMsgTalk from a logged-in hero (szBufs: sender, receiver or "大家", "", text). A private line
// (channel 2001) goes to the receiver and back to the sender; to a hero who is not logged in it is kept and
// given at that hero's login on channel 2110 with szBufs[2] the time it was left (yyyyMMddHHmm, local), one
// line at a time: the client's action 9561 (1002) asks for the next. A line on any other channel goes to
// every logged-in hero.
// Friends and enemies: <data>/game/Friends.txt, one a line: hero id, friend or enemy, the other hero's id.
// At login the hero gets 1019 CppMsgFriend action 15 per friend and 19 per enemy, with the other's online
// flag; as a hero logs in and out, the logged-in heroes who list it get 12/13 (friend) or 16/17 (enemy).
using CppMsg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class GameSocial
{
    private const short MsgTalk = 1003;
    private const short MsgFriend = 1019;
    private const uint ChannelPrivate = 2001;
    private const uint ChannelLeaveWord = 2110;
    private const uint ActionQueryLeaveWord = 9561;
    private const uint FriendOnline = 12;
    private const uint FriendOffline = 13;
    private const uint FriendGetInfo = 15;
    private const uint EnemyOnline = 16;
    private const uint EnemyOffline = 17;
    private const uint EnemyAdd = 19;
    private const string LeaveWordsKey = "GameSocial.LeaveWords";
    // The hero logged in on a connection, kept for its going (logout clears GameClient.Hero first).
    private const string HeroKey = "GameSocial.Hero";

    public static void Register(ServerHost host)
    {
        GameServer game = host.Game;
        // (hero id, is friend, other hero id)
        List<Tuple<uint, bool, uint>> links = GameServer.ReadTable(Path.Combine(host.DataDir, "game", "Friends.txt"))
            .Select(row => Tuple.Create(uint.Parse(row[0]), row[1] == "friend", uint.Parse(row[2]))).ToList();
        foreach (GameHero hero in game.Heroes)
        {
            hero.State[LeaveWordsKey] = new Queue<CppMsgTalk>();
        }

        game.On<CppMsgTalk>(MsgTalk, (client, msg) =>
        {
            if (client.Hero == null)
            {
                return;
            }
            msg.dwLookFace = client.Hero.LookFace;
            string strReceiver = msg.szBufs.Count > 1 ? GameServer.Gb2312.GetString(msg.szBufs[1]) : "";
            if (msg.unTxtAttribute != ChannelPrivate)
            {
                ServerHost.Log("game social: {0} says on {1} to all", client.Hero.Name, msg.unTxtAttribute);
                foreach (GameClient other in game.Clients.Where(c => c.Hero != null))
                {
                    SendTo(other, MsgTalk, msg);
                }
                return;
            }
            GameHero receiver = game.Heroes.FirstOrDefault(h => h.Name == strReceiver);
            if (receiver == null)
            {
                ServerHost.Log("game social: {0} talks to {1}, no such hero", client.Hero.Name, strReceiver);
                return;
            }
            GameClient receiverClient = game.FindClient(receiver.Id);
            if (receiverClient != null)
            {
                SendTo(receiverClient, MsgTalk, msg);
            }
            else
            {
                CppMsgTalk leaveWord = new CppMsgTalk { unTxtAttribute = ChannelLeaveWord, unTxtStyle = msg.unTxtStyle, dwTime = msg.dwTime, dwLookFace = msg.dwLookFace };
                leaveWord.szBufs.AddRange(msg.szBufs);
                leaveWord.szBufs[2] = GameServer.Gb2312.GetBytes(DateTime.Now.ToString("yyyyMMddHHmm"));
                Queue<CppMsgTalk> words = LeaveWords(receiver);
                lock (words)
                {
                    words.Enqueue(leaveWord);
                }
                ServerHost.Log("game social: {0} is not logged in, line of {1} kept", receiver.Name, client.Hero.Name);
            }
            client.Send(MsgTalk, msg);
        });

        game.OnAction(ActionQueryLeaveWord, (client, msg) => SendLeaveWord(client));

        game.LoggedIn += client =>
        {
            GameHero hero = client.Hero;
            client.State[HeroKey] = hero;
            foreach (Tuple<uint, bool, uint> link in links.Where(l => l.Item1 == hero.Id))
            {
                GameHero other = game.Heroes.FirstOrDefault(h => h.Id == link.Item3);
                if (other != null)
                {
                    client.Send(MsgFriend, FriendMsg(other, link.Item2 ? FriendGetInfo : EnemyAdd, game.FindClient(other.Id) != null));
                }
            }
            TellOnline(game, links, hero, true);
            SendLeaveWord(client);
        };

        game.Disconnected += client =>
        {
            object hero;
            if (client.State.TryGetValue(HeroKey, out hero))
            {
                TellOnline(game, links, (GameHero)hero, false);
            }
        };
    }

    // Tells the logged-in heroes who list this hero that it came or went.
    private static void TellOnline(GameServer game, List<Tuple<uint, bool, uint>> links, GameHero hero, bool bOnline)
    {
        foreach (Tuple<uint, bool, uint> link in links.Where(l => l.Item3 == hero.Id))
        {
            GameClient owner = game.FindClient(link.Item1);
            if (owner != null)
            {
                uint ucAction = link.Item2 ? (bOnline ? FriendOnline : FriendOffline) : (bOnline ? EnemyOnline : EnemyOffline);
                SendTo(owner, MsgFriend, FriendMsg(hero, ucAction, bOnline));
            }
        }
    }

    // Sends to another hero's client, which may be going meanwhile (its receive loop drops it).
    private static void SendTo(GameClient client, short sMsgId, object msg)
    {
        try
        {
            client.Send(sMsgId, msg);
        }
        catch (Exception)
        {
        }
    }

    private static CppMsgFriend FriendMsg(GameHero other, uint ucAction, bool bOnline)
    {
        return new CppMsgFriend
        {
            idFriend = other.Id,
            ucAction = ucAction,
            ucOnlineFlag = bOnline ? 1u : 0u,
            ucLevel = other.Level,
            dwLookFace = other.LookFace,
            szName = GameServer.Gb2312.GetBytes(other.Name),
        };
    }

    // Gives the client's hero the oldest line kept for it, if any.
    private static void SendLeaveWord(GameClient client)
    {
        Queue<CppMsgTalk> words = LeaveWords(client.Hero);
        CppMsgTalk word = null;
        lock (words)
        {
            if (words.Count > 0)
            {
                word = words.Dequeue();
            }
        }
        if (word != null)
        {
            client.Send(MsgTalk, word);
        }
    }

    private static Queue<CppMsgTalk> LeaveWords(GameHero hero)
    {
        return (Queue<CppMsgTalk>)hero.State[LeaveWordsKey];
    }
}
