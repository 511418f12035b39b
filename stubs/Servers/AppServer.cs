// Stand-in for the app server: TCP on 127.0.0.1. Packets from the client are [int16 size][int16 id][protobuf
// body][16-byte MD5 of the body], encrypted with the native core stand-in's cipher; replies are
// [int16 size][int16 id][protobuf body], encrypted the same way. Bodies are read and written through
// AOTDataConfig. Areas register handlers by message id (On) and what to push on connect (Connected).
// The TCP side is PacketServer's.
using System.Net.Sockets;

public class AppServer : PacketServer<AppClient>
{
    public AppServer() : base("app", true)
    {
    }

    protected override AppClient NewClient(TcpClient tcp)
    {
        return new AppClient(tcp);
    }
}

/// <summary>One connected app client.</summary>
public class AppClient : PacketClient
{
    public AppClient(TcpClient tcp) : base(tcp, "app")
    {
    }
}
