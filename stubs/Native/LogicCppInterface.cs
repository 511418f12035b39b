// Stand-in for the game's native core library (the P/Invoke surface behind CppInterface.LogicCppInterface).
// This part: the networks (send queue, connection-message queue, backup, the md5 framing) and the
// encryptors (a keyed xorshift stream cipher, one state per index). Other areas add their native parts in
// LogicCppInterface.<Area>.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace CppInterface
{
    public static partial class LogicCppInterface
    {
        private class NetWork
        {
            public bool bNeedMd5;
            public MemoryStream sendQueue = new MemoryStream();
            public MemoryStream connMsgQueue = new MemoryStream();
            public MemoryStream backup = new MemoryStream();
            // Messages the native side handles itself, by id: (buffer, data length).
            public Dictionary<short, Action<byte[], int>> handlers = new Dictionary<short, Action<byte[], int>>();
        }

        private static readonly List<NetWork> s_NetWorks = new List<NetWork>();
        private static readonly List<uint> s_Encryptors = new List<uint>();
        // The game network: the one made without md5; -1 before it is made.
        private static int s_nGameNetWork = -1;

        public static int CreateNetWork(bool bIsEncrypt, bool bNeedMd5, bool bBackupWhenUnConnect)
        {
            lock (s_NetWorks)
            {
                s_NetWorks.Add(new NetWork { bNeedMd5 = bNeedMd5 });
                if (!bNeedMd5)
                {
                    s_nGameNetWork = s_NetWorks.Count - 1;
                }
                return s_NetWorks.Count - 1;
            }
        }

        private static NetWork GetNetWork(int nNetIndex)
        {
            lock (s_NetWorks)
            {
                return s_NetWorks[nNetIndex];
            }
        }

        /// <summary>
        /// Frames a body as [int16 total size][int16 id][body], followed by the 16-byte MD5 of the body on a
        /// network made with md5, and queues it (on the connection-message queue when bConnMsg).
        /// </summary>
        internal static void QueueNetMsg(int nNetIndex, short sMsgId, byte[] arrBody, int nLen, bool bConnMsg)
        {
            NetWork net = GetNetWork(nNetIndex);
            byte[] md5 = net.bNeedMd5 ? MD5.HashData(new ReadOnlySpan<byte>(arrBody, 0, nLen)) : new byte[0];
            MemoryStream queue = bConnMsg ? net.connMsgQueue : net.sendQueue;
            lock (net)
            {
                queue.Write(BitConverter.GetBytes((short)(4 + nLen + md5.Length)), 0, 2);
                queue.Write(BitConverter.GetBytes(sMsgId), 0, 2);
                queue.Write(arrBody, 0, nLen);
                queue.Write(md5, 0, md5.Length);
            }
        }

        public static void SendArrayData(int nNetIndex, short sMsgId, byte[] arrBody, short sLen)
        {
            QueueNetMsg(nNetIndex, sMsgId, arrBody, sLen, false);
        }

        public static int GetSendNetMsgSize(int nNetIndex)
        {
            return (int)GetNetWork(nNetIndex).sendQueue.Length;
        }

        public static void GetSendNetBuf(int nNetIndex, byte[] arrBuf)
        {
            Drain(GetNetWork(nNetIndex), false, arrBuf);
        }

        public static int GetSendNetMsgSize_ConnMsg(int nNetIndex)
        {
            return (int)GetNetWork(nNetIndex).connMsgQueue.Length;
        }

        public static void GetSendNetBuf_ConnMsg(int nNetIndex, byte[] arrBuf)
        {
            Drain(GetNetWork(nNetIndex), true, arrBuf);
        }

        private static void Drain(NetWork net, bool bConnMsg, byte[] arrBuf)
        {
            lock (net)
            {
                MemoryStream queue = bConnMsg ? net.connMsgQueue : net.sendQueue;
                Array.Copy(queue.GetBuffer(), arrBuf, (int)queue.Length);
                queue.SetLength(0);
            }
        }

        /// <summary>Moves what waits in the send queue to the backup, kept until sent or cleared.</summary>
        public static void BackupNetMsg(int nNetIndex)
        {
            NetWork net = GetNetWork(nNetIndex);
            lock (net)
            {
                net.backup.Write(net.sendQueue.GetBuffer(), 0, (int)net.sendQueue.Length);
                net.sendQueue.SetLength(0);
            }
        }

        /// <summary>Puts the backup back at the front of the send queue.</summary>
        public static void SendBackupNetMsg(int nNetIndex)
        {
            NetWork net = GetNetWork(nNetIndex);
            lock (net)
            {
                net.backup.Write(net.sendQueue.GetBuffer(), 0, (int)net.sendQueue.Length);
                MemoryStream queue = net.sendQueue;
                net.sendQueue = net.backup;
                net.backup = queue;
                net.backup.SetLength(0);
            }
        }

        public static void ClearBackupNetMsg(int nNetIndex)
        {
            NetWork net = GetNetWork(nNetIndex);
            lock (net)
            {
                net.backup.SetLength(0);
            }
        }

        /// <summary>
        /// True for a message the native side handles: its own, or on the game network one that the C# side
        /// has a delegate for on CppMsgReceiver (handed on there).
        /// </summary>
        public static bool HadRegNetMsgHandler(int nNetIndex, short sMsgId)
        {
            NetWork net = GetNetWork(nNetIndex);
            return net.handlers.ContainsKey(sMsgId) || (!net.bNeedMd5 && MySingleton<CppMsgReceiver>.Instance.msgHandlerMgr.GetMessageType(sMsgId) != null);
        }

        public static void HandleNetMsg(int nNetIndex, short sMsgId, byte[] arrBuf, short sBufLen, short sDataLen)
        {
            Action<byte[], int> handler;
            if (GetNetWork(nNetIndex).handlers.TryGetValue(sMsgId, out handler))
            {
                handler(arrBuf, sDataLen);
            }
            else if (s_CppMsgCallBack != null)
            {
                s_CppMsgCallBack(sMsgId, arrBuf, sDataLen);
            }
        }

        public static int GetEncryptorIndex()
        {
            lock (s_Encryptors)
            {
                s_Encryptors.Add(0);
                return s_Encryptors.Count - 1;
            }
        }

        /// <summary>Starts the key stream of an encryptor afresh from a key; returns its index.</summary>
        public static int CreateEncryptor(int nIndex, uint dwKey1, uint dwKey2)
        {
            lock (s_Encryptors)
            {
                s_Encryptors[nIndex] = (dwKey1 * 2654435761u ^ dwKey2 ^ 0x9E3779B9u) | 1u;
            }
            return nIndex;
        }

        /// <summary>Mixes a new code into the key stream from this point on.</summary>
        public static void ChangeEncryptorCode(int nIndex, uint dwCode)
        {
            lock (s_Encryptors)
            {
                s_Encryptors[nIndex] = (s_Encryptors[nIndex] ^ dwCode * 2654435761u) | 1u;
            }
        }

        /// <summary>XORs the buffer in place with the next nLen bytes of the key stream (xorshift32).</summary>
        public static void Encrypt(int nIndex, byte[] arrBuf, int nLen)
        {
            lock (s_Encryptors)
            {
                uint x = s_Encryptors[nIndex];
                for (int i = 0; i < nLen; i++)
                {
                    x ^= x << 13;
                    x ^= x >> 17;
                    x ^= x << 5;
                    arrBuf[i] ^= (byte)(x >> 24);
                }
                s_Encryptors[nIndex] = x;
            }
        }

        public static void Decrypt(int nIndex, byte[] arrBuf, int nLen)
        {
            Encrypt(nIndex, arrBuf, nLen);
        }
    }
}
