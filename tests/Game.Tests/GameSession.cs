using System;
using System.IO;
using System.Threading;
using AppLogic;
using UnityEngine;
using Xunit;

// The servers stand-in over a copy of its shipped game data (data/game, changed by the test as it likes),
// then the program, its common config pointed at those servers; Login logs a hero in as a user does.
public class GameSession : IDisposable
{
    public readonly ServerHost Host;
    public readonly string DataDir = Directory.CreateTempSubdirectory("game").FullName;
    private readonly string m_strConfig = "AppServerPort=" + Config("AppServerPort") + "\nGameServerPort=" + Config("GameServerPort");

    public GameSession(Action<string> changeData = null)
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Game.sln")))
        {
            root = Path.GetDirectoryName(root);
        }
        string shipped = Path.Combine(root, "stubs/Servers/data/game");
        Directory.CreateDirectory(Path.Combine(DataDir, "game"));
        foreach (string file in Directory.GetFiles(shipped))
        {
            File.Copy(file, Path.Combine(DataDir, "game", Path.GetFileName(file)));
        }
        changeData?.Invoke(Path.Combine(DataDir, "game"));
        Host = ServerHost.Start(DataDir, 0, 0, 0, 1);
        Singleton<GameContents>.Instance.commonConfig.Load("AppServerPort=" + Host.App.Port + "\nGameServerPort=" + Host.Game.Port);

        EngineHost.Reset();
        EngineHost.SetDataFolder(Path.Combine(DataDir, "player"));
        EngineHost.CreateStart(typeof(AppMainScene));
        EngineHost.Frame(0.03f);
    }

    private static string Config(string strKey)
    {
        return Singleton<GameContents>.Instance.commonConfig.GetStrValue(strKey);
    }

    public HeroData Hero
    {
        get { return Singleton<GameManager>.Instance.heroDataPool; }
    }

    /// <summary>Logs in with the account and check value and waits for the login to end.</summary>
    public void Login(uint idAccount, uint dwCheckValue)
    {
        GUIConnectServer.Instance.LoginGame(idAccount, dwCheckValue);
        Pump(() => !GUIConnectServer.Instance.IsLogining);
    }

    public static void Pump(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            EngineHost.Frame(0.03f);
            Thread.Sleep(10);
        }
        Assert.True(done(), EngineHost.Dump());
    }

    public void Dispose()
    {
        Singleton<GameManager>.Instance.gameNetwork.DisconnectServer();
        Singleton<AppManager>.Instance.appNetwork.DisconnectServer();
        Host.Stop();
        EngineHost.Reset();
        Singleton<GameContents>.Instance.commonConfig.Load(m_strConfig);
    }
}

// The tests run the servers stand-in and the program in one process, host after host; on two cores the thread
// pool's slow growth would hold back their replies behind the blocking HTTP reads of the web views.
static class ThreadPoolSetup
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Init()
    {
        ThreadPool.SetMinThreads(32, 32);
    }
}
