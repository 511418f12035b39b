// Stand-in for the servers the client talks to (app server, HTTP web services, game server), on 127.0.0.1 only.
// dotnet run --project stubs/Servers -- --data stubs/Servers/data --app-port 17000 --http-port 17080
//     --game-port 17100 --tick-seconds 5
// Each area adds its messages and routes in its own file stubs/Servers/<Area>.cs, as a class with a
// `public static void Register(ServerHost host)` that registers them (found when the host starts).
using System;
using System.Reflection;
using System.Threading;

public static class Program
{
    public static int Main(string[] args)
    {
        string strDataDir = "stubs/Servers/data";
        int nAppPort = 17000;
        int nHttpPort = 17080;
        int nGamePort = 17100;
        int nTickSeconds = 5;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--data": strDataDir = args[i + 1]; break;
                case "--app-port": nAppPort = int.Parse(args[i + 1]); break;
                case "--http-port": nHttpPort = int.Parse(args[i + 1]); break;
                case "--game-port": nGamePort = int.Parse(args[i + 1]); break;
                case "--tick-seconds": nTickSeconds = int.Parse(args[i + 1]); break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 1;
            }
        }
        ServerHost.Start(strDataDir, nAppPort, nHttpPort, nGamePort, nTickSeconds);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}

/// <summary>The app server, the HTTP listener and the game server over one data folder, with every area's part
/// registered.</summary>
public class ServerHost
{
    public AppServer App;
    public WebServer Web;
    public GameServer Game;
    public string DataDir;

    /// <summary>Starts the servers; a port of 0 takes a free one (read it back from App.Port, Web.Port, Game.Port).
    /// The game server sends its tick every nTickSeconds.</summary>
    public static ServerHost Start(string strDataDir, int nAppPort, int nHttpPort, int nGamePort = 0, int nTickSeconds = 5)
    {
        ServerHost host = new ServerHost { DataDir = strDataDir, App = new AppServer(), Web = new WebServer(strDataDir), Game = new GameServer(strDataDir, nTickSeconds) };
        foreach (Type type in typeof(ServerHost).Assembly.GetTypes())
        {
            MethodInfo register = type.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(ServerHost) }, null);
            if (register != null)
            {
                register.Invoke(null, new object[] { host });
            }
        }
        host.App.Start(nAppPort);
        host.Web.Start(nHttpPort);
        host.Game.Start(nGamePort);
        return host;
    }

    // Raised by Stop: the areas stop what they run on their own (timers).
    public event Action Stopped;

    public void Stop()
    {
        App.Stop();
        Web.Stop();
        Game.Stop();
        Stopped?.Invoke();
    }

    public static void Log(string strFormat, params object[] args)
    {
        Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + string.Format(strFormat, args));
    }
}
