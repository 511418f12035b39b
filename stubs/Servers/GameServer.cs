// Stand-in for the game server: TCP on 127.0.0.1, packets [int16 size][int16 id][protobuf body] both ways (no
// md5), the whole stream encrypted with the native core stand-in's cipher, bodies the CppMsg contracts through
// AOTDataConfig (the TCP side is PacketServer's). Every connected client gets the 1012 tick (an empty body)
// every few seconds. The heroes are read from <data>/game/Heroes.txt at start; what changes stays in memory for
// the run. Areas register handlers by message id (On), by action (OnAction, message 1002) and by name kind
// (OnName, message 1015), in their own files as the app server's areas do.
using CppMsg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class GameServer : PacketServer<GameClient>
{
    /// <summary>The text encoding of the game's messages.</summary>
    public static readonly Encoding Gb2312;
    /// <summary>Every hero of <data>/game/Heroes.txt, logged in or not.</summary>
    public readonly List<GameHero> Heroes;
    private readonly Dictionary<uint, Action<GameClient, CppMsgMsgAction>> m_Actions = new Dictionary<uint, Action<GameClient, CppMsgMsgAction>>();
    private readonly Dictionary<uint, Action<GameClient, CppMsgName>> m_Names = new Dictionary<uint, Action<GameClient, CppMsgName>>();
    private readonly Timer m_Tick;

    static GameServer()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Gb2312 = Encoding.GetEncoding("GB2312");
    }

    public GameServer(string strDataDir, int nTickSeconds) : base("game", false)
    {
        Heroes = GameHero.Load(Path.Combine(strDataDir, "game", "Heroes.txt"));
        DispatchBy(1002, m_Actions, msg => msg.usAction);
        DispatchBy(1015, m_Names, msg => msg.dwData);
        m_Tick = new Timer(_ => SendTick(), null, nTickSeconds * 1000, nTickSeconds * 1000);
    }

    /// <summary>The rows of a tab-separated data file, blank and # lines left out; none for a missing file.</summary>
    public static IEnumerable<string[]> ReadTable(string strPath)
    {
        return (File.Exists(strPath) ? File.ReadAllLines(strPath) : new string[0])
            .Where(strLine => strLine.Trim().Length > 0 && !strLine.StartsWith("#")).Select(strLine => strLine.Split('\t'));
    }

    // After a hero has logged in and been sent: the areas send what the hero has of theirs.
    public event Action<GameClient> LoggedIn;

    public void RaiseLoggedIn(GameClient client)
    {
        LoggedIn?.Invoke(client);
    }

    /// <summary>Handles the action messages (1002) with this usAction.</summary>
    public void OnAction(uint usAction, Action<GameClient, CppMsgMsgAction> handler)
    {
        m_Actions[usAction] = handler;
    }

    /// <summary>Handles the name messages (1015) with this dwData.</summary>
    public void OnName(uint dwData, Action<GameClient, CppMsgName> handler)
    {
        m_Names[dwData] = handler;
    }

    /// <summary>The client on which this hero is logged in, or null.</summary>
    public GameClient FindClient(uint idHero)
    {
        return Clients.FirstOrDefault(client => client.Hero != null && client.Hero.Id == idHero);
    }

    /// <summary>The client on which the hero of this name is logged in, or null.</summary>
    public GameClient FindClient(string strName)
    {
        return Clients.FirstOrDefault(client => client.Hero != null && client.Hero.Name == strName);
    }

    public override void Stop()
    {
        m_Tick.Dispose();
        base.Stop();
    }

    protected override GameClient NewClient(TcpClient tcp)
    {
        return new GameClient(tcp);
    }

    private void DispatchBy<T>(short sMsgId, Dictionary<uint, Action<GameClient, T>> handlers, Func<T, uint> key)
    {
        On<T>(sMsgId, (client, msg) =>
        {
            Action<GameClient, T> handler;
            if (handlers.TryGetValue(key(msg), out handler))
            {
                handler(client, msg);
            }
            else
            {
                ServerHost.Log("game client {0}: message {1} of kind {2} has no handler", client.Name, sMsgId, key(msg));
            }
        });
    }

    private void SendTick()
    {
        byte[] tick = PacketClient.Pack(1012, null);
        foreach (GameClient client in Clients)
        {
            try
            {
                client.SendRaw((byte[])tick.Clone());
            }
            catch (Exception)
            {
                // The client has gone; its receive loop drops it.
            }
        }
    }
}

/// <summary>One connected game client, and the hero logged in on it.</summary>
public class GameClient : PacketClient
{
    /// <summary>The logged-in hero, null before login and after logout.</summary>
    public GameHero Hero;

    public GameClient(TcpClient tcp) : base(tcp, "game")
    {
    }
}

/// <summary>A hero of Heroes.txt, with the state the areas keep for it during the run.</summary>
public class GameHero
{
    // Attribute types of the user attribute message (1010).
    public const uint AttribMoney = 4;
    public const uint AttribLevel = 13;
    public const uint AttribEMoney = 46;
    public const uint AttribToken = 64;

    public uint AccountId;
    public uint CheckValue;
    public uint Id;
    public string Name;
    public uint Profession;
    public uint LookFace;
    public uint VipLevel;
    /// <summary>Empty, or why the hero may not log in: an error code number, or ip/chgpwd/freeze/susKickOut.</summary>
    public string Locked;
    /// <summary>Empty when the depot has no password.</summary>
    public string DepotPassword;
    /// <summary>The user attributes by type: money, level, e-money, token, and any an area adds.</summary>
    public readonly Dictionary<uint, uint> Attribs = new Dictionary<uint, uint>();
    /// <summary>Per-hero state of the areas, by a key of their own.</summary>
    public readonly Dictionary<string, object> State = new Dictionary<string, object>();

    public uint Level
    {
        get { return Attribs[AttribLevel]; }
    }

    /// <summary>One hero a line: account id, check value, hero id, name, level, profession, look face, money,
    /// e-money, token, VIP level, locked, depot password (tab-separated; '#' starts a comment line). A data
    /// folder without the file (another area's) has no heroes.</summary>
    public static List<GameHero> Load(string strPath)
    {
        List<GameHero> heroes = new List<GameHero>();
        foreach (string strLine in File.Exists(strPath) ? File.ReadAllLines(strPath) : new string[0])
        {
            if (strLine.Trim().Length == 0 || strLine.StartsWith("#"))
            {
                continue;
            }
            string[] fields = strLine.Split('\t');
            Array.Resize(ref fields, Math.Max(fields.Length, 13));
            GameHero hero = new GameHero
            {
                AccountId = uint.Parse(fields[0]),
                CheckValue = uint.Parse(fields[1]),
                Id = uint.Parse(fields[2]),
                Name = fields[3],
                Profession = uint.Parse(fields[5]),
                LookFace = uint.Parse(fields[6]),
                VipLevel = uint.Parse(fields[10]),
                Locked = fields[11] ?? "",
                DepotPassword = fields[12] ?? "",
            };
            hero.Attribs[AttribMoney] = uint.Parse(fields[7]);
            hero.Attribs[AttribEMoney] = uint.Parse(fields[8]);
            hero.Attribs[AttribToken] = uint.Parse(fields[9]);
            hero.Attribs[AttribLevel] = uint.Parse(fields[4]);
            heroes.Add(hero);
        }
        return heroes;
    }
}
