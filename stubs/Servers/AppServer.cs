// Stand-in for the app server: TCP on 127.0.0.1. Packets from the client are [int16 size][int16 id][protobuf
// body][16-byte MD5 of the body], encrypted with the native core stand-in's cipher; replies are
// [int16 size][int16 id][protobuf body], encrypted the same way. Bodies are read and written through
// AOTDataConfig. Areas register handlers by message id (On) and what to push on connect (Connected).
using CppInterface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;

public class AppServer
{
    public int Port;
    public event Action<AppClient> Connected;
    private TcpListener m_Listener;
    private readonly Dictionary<short, Type> m_Types = new Dictionary<short, Type>();
    private readonly Dictionary<short, Action<AppClient, object>> m_Handlers = new Dictionary<short, Action<AppClient, object>>();
    private readonly List<AppClient> m_Clients = new List<AppClient>();

    /// <summary>Handles message id, its body read as T.</summary>
    public void On<T>(short sMsgId, Action<AppClient, T> handler)
    {
        m_Types[sMsgId] = typeof(T);
        m_Handlers[sMsgId] = (client, msg) => handler(client, (T)msg);
    }

    public void Start(int nPort)
    {
        m_Listener = new TcpListener(IPAddress.Loopback, nPort);
        m_Listener.Start();
        Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
        ServerHost.Log("app server listening on 127.0.0.1:{0}", Port);
        new Thread(AcceptLoop) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        m_Listener.Stop();
        lock (m_Clients)
        {
            foreach (AppClient client in m_Clients)
            {
                client.Close();
            }
        }
    }

    private void AcceptLoop()
    {
        while (true)
        {
            TcpClient tcp;
            try
            {
                tcp = m_Listener.AcceptTcpClient();
            }
            catch (Exception)
            {
                return;
            }
            AppClient client = new AppClient(tcp);
            lock (m_Clients)
            {
                m_Clients.Add(client);
            }
            ServerHost.Log("app client {0} connected", client.Name);
            new Thread(() => ReceiveLoop(client)) { IsBackground = true }.Start();
        }
    }

    private void ReceiveLoop(AppClient client)
    {
        try
        {
            Connected?.Invoke(client);
            byte[] head = new byte[4];
            while (client.ReadFull(head, 4))
            {
                short sSize = BitConverter.ToInt16(head, 0);
                short sMsgId = BitConverter.ToInt16(head, 2);
                if (sSize < 4 + 16)
                {
                    ServerHost.Log("app client {0}: bad packet size {1}, id {2}", client.Name, sSize, sMsgId);
                    break;
                }
                byte[] body = new byte[sSize - 4];
                if (!client.ReadFull(body, body.Length))
                {
                    break;
                }
                int nLen = body.Length - 16;
                if (!MD5.HashData(new ReadOnlySpan<byte>(body, 0, nLen)).SequenceEqual(body.Skip(nLen)))
                {
                    ServerHost.Log("app client {0}: md5 mismatch on message {1}, dropped", client.Name, sMsgId);
                    continue;
                }
                Type type;
                if (!m_Types.TryGetValue(sMsgId, out type))
                {
                    ServerHost.Log("app client {0}: message {1} ({2} bytes) has no handler", client.Name, sMsgId, nLen);
                    continue;
                }
                object msg = new AOTDataConfig().Deserialize(new MemoryStream(body, 0, nLen), null, type, nLen);
                ServerHost.Log("app client {0}: <- {1} {2}", client.Name, sMsgId, type.Name);
                m_Handlers[sMsgId](client, msg);
            }
        }
        catch (Exception ex)
        {
            ServerHost.Log("app client {0}: {1}", client.Name, ex.Message);
        }
        client.Close();
        lock (m_Clients)
        {
            m_Clients.Remove(client);
        }
        ServerHost.Log("app client {0} disconnected", client.Name);
    }
}

/// <summary>One connected client: its cipher states, its own state for the areas' handlers, Send.</summary>
public class AppClient
{
    public readonly string Name;
    public readonly Dictionary<string, object> State = new Dictionary<string, object>();
    private readonly TcpClient m_Tcp;
    private readonly NetworkStream m_Stream;
    private readonly int m_nRecvEncryptor;
    private readonly int m_nSendEncryptor;

    public AppClient(TcpClient tcp)
    {
        m_Tcp = tcp;
        m_Stream = tcp.GetStream();
        Name = tcp.Client.RemoteEndPoint.ToString();
        // Both ends start their ciphers afresh on connect, as the client does with CreateEncryptor(idx, 0, 0).
        m_nRecvEncryptor = LogicCppInterface.CreateEncryptor(LogicCppInterface.GetEncryptorIndex(), 0u, 0u);
        m_nSendEncryptor = LogicCppInterface.CreateEncryptor(LogicCppInterface.GetEncryptorIndex(), 0u, 0u);
    }

    /// <summary>Reads and decrypts exactly nLen bytes; false when the client has gone.</summary>
    public bool ReadFull(byte[] arrBuf, int nLen)
    {
        int nRead = 0;
        while (nRead < nLen)
        {
            int n = m_Stream.Read(arrBuf, nRead, nLen - nRead);
            if (n <= 0)
            {
                return false;
            }
            nRead += n;
        }
        LogicCppInterface.Decrypt(m_nRecvEncryptor, arrBuf, nLen);
        return true;
    }

    public void Send(short sMsgId, object msg)
    {
        SendRaw(Pack(sMsgId, msg));
        ServerHost.Log("app client {0}: -> {1} {2}", Name, sMsgId, msg.GetType().Name);
    }

    /// <summary>A reply packet, not yet encrypted: [int16 size][int16 id][protobuf body].</summary>
    public static byte[] Pack(short sMsgId, object msg)
    {
        MemoryStream stream = new MemoryStream();
        stream.SetLength(4);
        stream.Position = 4;
        new AOTDataConfig().Serialize(stream, msg);
        byte[] packet = stream.ToArray();
        BitConverter.GetBytes((short)packet.Length).CopyTo(packet, 0);
        BitConverter.GetBytes(sMsgId).CopyTo(packet, 2);
        return packet;
    }

    /// <summary>Encrypts and writes bytes as they are (a whole packet, or part of one).</summary>
    public void SendRaw(byte[] arrBytes)
    {
        lock (this)
        {
            LogicCppInterface.Encrypt(m_nSendEncryptor, arrBytes, arrBytes.Length);
            m_Stream.Write(arrBytes, 0, arrBytes.Length);
        }
    }

    public void Close()
    {
        m_Tcp.Close();
    }
}
