// Stand-in for the TCP side that the app server and the game server share: TCP on 127.0.0.1, packets
// [int16 size][int16 id][protobuf body] (with a 16-byte MD5 of the body after it from the client, where the
// server asks for it), the whole stream in both directions encrypted with the native core stand-in's cipher.
// Bodies are read and written through AOTDataConfig. Areas register handlers by message id (On) and what to
// do as a client comes and goes (Connected, Disconnected).
using CppInterface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;

public abstract class PacketServer<TClient> where TClient : PacketClient
{
    public int Port;
    public event Action<TClient> Connected;
    public event Action<TClient> Disconnected;
    private readonly string m_strKind;
    private readonly bool m_bNeedMd5;
    private TcpListener m_Listener;
    private readonly Dictionary<short, Type> m_Types = new Dictionary<short, Type>();
    private readonly Dictionary<short, Action<TClient, object>> m_Handlers = new Dictionary<short, Action<TClient, object>>();
    private readonly List<TClient> m_Clients = new List<TClient>();

    /// <param name="strKind">"app" or "game", for the log.</param>
    /// <param name="bNeedMd5">Whether the client's packets end with the md5 of their body.</param>
    protected PacketServer(string strKind, bool bNeedMd5)
    {
        m_strKind = strKind;
        m_bNeedMd5 = bNeedMd5;
    }

    protected abstract TClient NewClient(TcpClient tcp);

    /// <summary>The clients connected now.</summary>
    public TClient[] Clients
    {
        get
        {
            lock (m_Clients)
            {
                return m_Clients.ToArray();
            }
        }
    }

    /// <summary>Handles message id, its body read as T.</summary>
    public void On<T>(short sMsgId, Action<TClient, T> handler)
    {
        // Several areas may handle one id, each taking what is its own.
        Action<TClient, object> others;
        m_Handlers.TryGetValue(sMsgId, out others);
        m_Types[sMsgId] = typeof(T);
        m_Handlers[sMsgId] = others + ((client, msg) => handler(client, (T)msg));
    }

    public void Start(int nPort)
    {
        m_Listener = new TcpListener(IPAddress.Loopback, nPort);
        m_Listener.Start();
        Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
        ServerHost.Log("{0} server listening on 127.0.0.1:{1}", m_strKind, Port);
        new Thread(AcceptLoop) { IsBackground = true }.Start();
    }

    public virtual void Stop()
    {
        m_Listener.Stop();
        foreach (TClient client in Clients)
        {
            client.Close();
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
            TClient client = NewClient(tcp);
            lock (m_Clients)
            {
                m_Clients.Add(client);
            }
            ServerHost.Log("{0} client {1} connected", m_strKind, client.Name);
            new Thread(() => ReceiveLoop(client)) { IsBackground = true }.Start();
        }
    }

    private void ReceiveLoop(TClient client)
    {
        int nMd5Size = m_bNeedMd5 ? 16 : 0;
        try
        {
            Connected?.Invoke(client);
            byte[] head = new byte[4];
            while (client.ReadFull(head, 4))
            {
                short sSize = BitConverter.ToInt16(head, 0);
                short sMsgId = BitConverter.ToInt16(head, 2);
                if (sSize < 4 + nMd5Size)
                {
                    ServerHost.Log("{0} client {1}: bad packet size {2}, id {3}", m_strKind, client.Name, sSize, sMsgId);
                    break;
                }
                byte[] body = new byte[sSize - 4];
                if (!client.ReadFull(body, body.Length))
                {
                    break;
                }
                int nLen = body.Length - nMd5Size;
                if (m_bNeedMd5 && !MD5.HashData(new ReadOnlySpan<byte>(body, 0, nLen)).SequenceEqual(body.Skip(nLen)))
                {
                    ServerHost.Log("{0} client {1}: md5 mismatch on message {2}, dropped", m_strKind, client.Name, sMsgId);
                    continue;
                }
                Type type;
                if (!m_Types.TryGetValue(sMsgId, out type))
                {
                    ServerHost.Log("{0} client {1}: message {2} ({3} bytes) has no handler", m_strKind, client.Name, sMsgId, nLen);
                    continue;
                }
                object msg = new AOTDataConfig().Deserialize(new MemoryStream(body, 0, nLen), null, type, nLen);
                ServerHost.Log("{0} client {1}: <- {2} {3}", m_strKind, client.Name, sMsgId, type.Name);
                m_Handlers[sMsgId](client, msg);
            }
        }
        catch (Exception ex)
        {
            ServerHost.Log("{0} client {1}: {2}", m_strKind, client.Name, ex.Message);
        }
        client.Close();
        lock (m_Clients)
        {
            m_Clients.Remove(client);
        }
        ServerHost.Log("{0} client {1} disconnected", m_strKind, client.Name);
        Disconnected?.Invoke(client);
    }
}

/// <summary>One connected client: its cipher states, its own state for the areas' handlers, Send.</summary>
public class PacketClient
{
    public readonly string Name;
    public readonly Dictionary<string, object> State = new Dictionary<string, object>();
    private readonly string m_strKind;
    private readonly TcpClient m_Tcp;
    private readonly NetworkStream m_Stream;
    private readonly int m_nRecvEncryptor;
    private readonly int m_nSendEncryptor;

    public PacketClient(TcpClient tcp, string strKind)
    {
        m_Tcp = tcp;
        m_Stream = tcp.GetStream();
        m_strKind = strKind;
        Name = tcp.Client.RemoteEndPoint.ToString();
        // Both ends start their ciphers afresh on connect, as the client does with CreateEncryptor(idx, 0, 0).
        m_nRecvEncryptor = LogicCppInterface.CreateEncryptor(LogicCppInterface.GetEncryptorIndex(), 0u, 0u);
        m_nSendEncryptor = LogicCppInterface.CreateEncryptor(LogicCppInterface.GetEncryptorIndex(), 0u, 0u);
    }

    /// <summary>The client's address.</summary>
    public IPAddress Address
    {
        get { return ((IPEndPoint)m_Tcp.Client.RemoteEndPoint).Address; }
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

    /// <summary>Sends a message; a null msg sends the id with an empty body.</summary>
    public void Send(short sMsgId, object msg)
    {
        SendRaw(Pack(sMsgId, msg));
        ServerHost.Log("{0} client {1}: -> {2} {3}", m_strKind, Name, sMsgId, msg == null ? "(empty)" : msg.GetType().Name);
    }

    /// <summary>A reply packet, not yet encrypted: [int16 size][int16 id][protobuf body].</summary>
    public static byte[] Pack(short sMsgId, object msg)
    {
        MemoryStream stream = new MemoryStream();
        stream.SetLength(4);
        stream.Position = 4;
        if (msg != null)
        {
            new AOTDataConfig().Serialize(stream, msg);
        }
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
