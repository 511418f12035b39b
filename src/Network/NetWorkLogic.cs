/*
 * Runs one client TCP connection to a game server: a background connect attempt, framing and
 * optional encryption of outgoing messages, and per-frame reading, decrypting and dispatching of
 * incoming packets. Update must be called every frame. While Connecting it only polls the connect
 * thread and the timeout. Otherwise it sends the messages queued on the native side, flushes the
 * output stream, and then reads and dispatches input. Each wire packet starts with a 4-byte
 * header: a 2-byte total size (header included) and a 2-byte message id. Received bodies go to
 * msgHandlerMgr and, if a native handler is registered, to the native side as well. With backup
 * enabled, data sent while disconnected is buffered and written by SendBackUp after reconnecting.
 */
using AppNetProtoBufData;
using AppNetProtoBufData.Login;
using Base;
using Base.RemoteLog;
using CppInterface;
using GameLogic;
using Network.StructMsg;
using ProtoBuf;
using ProtoBuf.Meta;
using SPacket.SocketInstance;
using System;
using System.IO;
using UnityEngine;
namespace Network
{
    public class NetWorkLogic
    {
        public enum ConnectStatus
        {
            Invalid,
            Connecting,
            Connected,
            Disconnected
        }
        /// <summary>
        /// Starting number of packets ProcessPacket handles in one frame. The per-frame budget
        /// grows by 4 for each frame that uses it up, and drops back to this value otherwise.
        /// </summary>
        public const int kEachframeProcesspacketCount = 12;
        /// <summary>
        /// Starting capacity of the receive body buffer. ProcessPacket replaces the buffer with a
        /// larger one when a packet needs more room.
        /// </summary>
        public const int kMaxOnePacketByteSize = 1024;
        /// <summary>
        /// A header is kDatalengthSize (2) bytes of total packet size followed by kPackidSize (2)
        /// bytes of message id. The size field counts these 4 bytes.
        /// </summary>
        public const short kPacketHeaderSize = 4;
        public const short kDatalengthSize = 2;
        public const short kPackidSize = 2;
        public MessageHandlerMgr msgHandlerMgr = new MessageHandlerMgr();
        private bool m_bCanProcessPacket = true;
        /// <summary>
        /// Fill and Flush on the socket streams return this value on a socket error.
        /// </summary>
        public const uint kSocketError = uint.MaxValue;
        /// <summary>
        /// Tracks the current length of m_MaxRevOnePacketbyte, so Array.Clear and the grow check do
        /// not read the array length.
        /// </summary>
        private int m_MaxRevOnePacketbyteCount = NetWorkLogic.kMaxOnePacketByteSize;
        private AOTDataConfig aotSerializer = new AOTDataConfig();
        /// <summary>
        /// Reused for every send. It is rewound to position 0 before each serialization, and the
        /// resulting position is taken as the message length.
        /// </summary>
        private MemoryStream msSerializer = new MemoryStream();
        private AOTDataConfig aotDeserializer = new AOTDataConfig();
        /// <summary>
        /// Reused for every received body: it is overwritten from position 0, and the body length
        /// is passed to Deserialize with it.
        /// </summary>
        private MemoryStream msDeserializer = new MemoryStream();
        /// <summary>
        /// When true, headers and bodies go through the native encryptors in both directions, using
        /// m_nSendEncryptorIndex and m_nRecvEncryptorIndex.
        /// </summary>
        private bool m_bIsEncrypt = true;
        /// <summary>
        /// When true, SendByteDate passes managed messages to the native side for sending.
        /// ProcessPacket also skips its tick, range, monitor and login-log handling, and Update
        /// skips the monitor update.
        /// </summary>
        private bool m_bNeedMd5 = true;
        /// <summary>
        /// When true, data sent while not Connected is kept: managed bytes go in m_BackupBuf and
        /// native messages in the native backup. A reconnect is requested.
        /// </summary>
        private bool m_bBackupWhenUnConnect = true;
        /// <summary>
        /// Staging buffer for already-framed bytes taken from the native send queues. It is
        /// replaced with a larger array when a queue holds more than it can fit.
        /// </summary>
        private byte[] m_ArrSendCppMsgBuf = new byte[1024];
        /// <summary>
        /// Handle of the native network object, passed to every native send, backup and handler
        /// call. It stays -1 if CreateNetWork throws.
        /// </summary>
        private int m_NCppNetWorkLogicIndex = -1;
        public int CppNetWorkLogicIndex
        {
            get
            {
                return this.m_NCppNetWorkLogicIndex;
            }
        }
        /// <summary>
        /// Native encryptor slots. The constructor allocates them, and each successful connect
        /// rebuilds them through CreateEncryptor, so cipher state restarts with every connection.
        /// </summary>
        private int m_nSendEncryptorIndex = -1;
        private int m_nRecvEncryptorIndex = -1;
        public int SendEncryptorIndex
        {
            get
            {
                return this.m_nSendEncryptorIndex;
            }
        }
        public int RecvEncryptorIndex
        {
            get
            {
                return this.m_nRecvEncryptorIndex;
            }
        }
        public NetworkReachability CurrUseNetType
        {
            get
            {
                return this.m_CurrUseNetType;
            }
        }
        /// <summary>
        /// Affects only the outgoing encryptor. Received data keeps using m_nRecvEncryptorIndex
        /// unchanged.
        /// </summary>
        public void ChangeSendEncryptCode(uint dwData)
        {
            LogicCppInterface.ChangeEncryptorCode(this.m_nSendEncryptorIndex, dwData);
        }
        /// <summary>
        /// Starts as Invalid. DisconnectServer, ConnectLost and the connect result handlers move it
        /// to Connected or Disconnected.
        /// </summary>
        protected NetWorkLogic.ConnectStatus connectStatus;
        private readonly byte[] m_HeadbyteData;
        private readonly byte[] m_LenbyteData;
        private byte[] m_MaxRevOnePacketbyte;
        private object m_OConnectStateLock = new object();
        private int m_nConnectSleep;
        private int m_nEachFrame_ProcessPacket_Count;
        private int m_nServerPort;
        private byte[] m_PacketIDbyteData;
        private byte[] m_SendbyteData;
        private SocketInputStream m_SocketInputStream;
        private SocketOutputStream m_SocketOutputStream;
        private string m_strServerAddr;
        private float m_FConnectBeginTime;
        private int m_NTimeOutSecond;
        private NetConnectThread m_ConnectThread;
        private SocketInstance m_Socket;
        private NetworkReachability m_CurrUseNetType;
        /// <summary>
        /// Header saved when a packet's body has not fully arrived. The next ProcessPacket pass
        /// resumes with it instead of peeking and decrypting the header again. A zero id or size
        /// means nothing is saved.
        /// </summary>
        private short m_sBackupMessageId;
        private short m_sBackupMessageSize;
        /// <summary>
        /// Managed bytes held while disconnected, stored unencrypted. Only the first m_nBackupLen
        /// bytes are valid.
        /// </summary>
        private byte[] m_BackupBuf;
        private int m_nBackupLen;
        public NetWorkLogic(bool bIsEncrypt, bool bNeedMd5, bool bBackupWhenUnConnect)
        {
            // 1020 bytes plus the 4-byte header makes exactly kMaxOnePacketByteSize, and
            // SendPacket rejects larger bodies.
            this.m_SendbyteData = new byte[1020];
            this.m_LenbyteData = new byte[NetWorkLogic.kDatalengthSize];
            this.m_PacketIDbyteData = new byte[NetWorkLogic.kPackidSize];
            this.m_MaxRevOnePacketbyte = new byte[this.m_MaxRevOnePacketbyteCount];
            this.m_HeadbyteData = new byte[NetWorkLogic.kPacketHeaderSize];
            this.m_nEachFrame_ProcessPacket_Count = NetWorkLogic.kEachframeProcesspacketCount;
            // Both streams start without a socket. SetConnectSuccess attaches the connected
            // socket, and DisconnectServer detaches it.
            this.m_SocketInputStream = new SocketInputStream(null, 262144u, 524288u);
            this.m_SocketOutputStream = new SocketOutputStream(null, 8192u, 20480u);
            this.m_bIsEncrypt = bIsEncrypt;
            this.m_bNeedMd5 = bNeedMd5;
            this.m_bBackupWhenUnConnect = bBackupWhenUnConnect;
            LogModule.LogDebug("Create network in cpp", new object[0]);
            try
            {
                // If native creation throws, the exception is only logged. The native index and
                // both encryptor indices then stay -1.
                this.m_NCppNetWorkLogicIndex = LogicCppInterface.CreateNetWork(bIsEncrypt, bNeedMd5, bBackupWhenUnConnect);
                this.m_nSendEncryptorIndex = LogicCppInterface.GetEncryptorIndex();
                this.m_nRecvEncryptorIndex = LogicCppInterface.GetEncryptorIndex();
            }
            catch (Exception ex)
            {
                LogModule.Error("Create network in cpp exception:{0}", new object[]
				{
					ex.ToString()
				});
            }
        }
        /// <summary>
        /// Does nothing while a connect is already in progress. Otherwise it tears down any
        /// existing connection and starts a NetConnectThread. The outcome is picked up later by
        /// Update, which polls the thread. nTimeOut is in whole seconds, and 0 disables the timeout
        /// check.
        /// </summary>
        public void ConnectToServer(string szServerAddr, int nServerPort, int nSleepTime, int nTimeOut = 0)
        {
            if (this.connectStatus == NetWorkLogic.ConnectStatus.Connecting)
            {
                return;
            }
            this.DisconnectServer();
            this.m_strServerAddr = szServerAddr;
            this.m_nServerPort = nServerPort;
            this.m_nConnectSleep = nSleepTime;
            this.m_NTimeOutSecond = nTimeOut;
            this.m_FConnectBeginTime = Time.realtimeSinceStartup;
            this.connectStatus = NetWorkLogic.ConnectStatus.Connecting;
            this.m_ConnectThread = new NetConnectThread();
            this.m_ConnectThread.ConnectToServer(szServerAddr, nServerPort, nSleepTime);
        }
        /// <summary>
        /// Does not close the socket; callers close it before calling this. Listeners receive the
        /// native index so they can tell which connection was lost.
        /// </summary>
        private void ConnectLost()
        {
            this.connectStatus = NetWorkLogic.ConnectStatus.Disconnected;
            Singleton<DataMonitor>.Instance.Clear();
            MessageHelper.Broadcast<int>(MessageName.NetworkConnectLose, this.CppNetWorkLogicIndex);
        }
        /// <summary>
        /// Has no effect until ConnectToServer has stored an address.
        /// </summary>
        public void DisconnectServer()
        {
            if (!string.IsNullOrEmpty(this.m_strServerAddr))
            {
                if (this.m_SocketOutputStream != null)
                {
                    // Pending output is flushed only on a live connection, before the streams are
                    // detached from the socket.
                    if (this.connectStatus == NetWorkLogic.ConnectStatus.Connected)
                    {
                        this.m_SocketOutputStream.Flush();
                    }
                    this.m_SocketOutputStream.SetSocket(null);
                }
                if (this.m_Socket != null)
                {
                    this.m_Socket.close();
                }
                this.m_Socket = null;
                if (this.m_SocketInputStream != null)
                {
                    this.m_SocketInputStream.SetSocket(null);
                }
                this.connectStatus = NetWorkLogic.ConnectStatus.Disconnected;
                Singleton<DataMonitor>.Instance.Clear();
            }
        }
        ~NetWorkLogic()
        {
            this.DisconnectServer();
        }
        public NetWorkLogic.ConnectStatus GetConnectStautus()
        {
            return this.connectStatus;
        }
        public bool IsConnected()
        {
            return this.GetConnectStautus() == NetWorkLogic.ConnectStatus.Connected;
        }
        public string GetIp()
        {
            return this.m_strServerAddr;
        }
        public int GetPort()
        {
            return this.m_nServerPort;
        }
        public bool IsDisconnected()
        {
            return this.connectStatus == NetWorkLogic.ConnectStatus.Disconnected;
        }
        /// <summary>
        /// A Fill result of 0 is treated like a socket error: the peer has closed, so the
        /// connection is dropped. Returns true when nothing was ready to receive.
        /// </summary>
        private bool ProcessInput()
        {
            if (this.m_SocketInputStream == null)
            {
                return false;
            }
            if (this.m_Socket.IsCanReceive())
            {
                uint nFillResult = this.m_SocketInputStream.Fill();
                if (NetWorkLogic.kSocketError == nFillResult || nFillResult == 0u)
                {
                    this.m_Socket.close();
                    this.ConnectLost();
                    return false;
                }
            }
            return true;
        }
        private bool ProcessOutput()
        {
            if (this.m_SocketOutputStream == null)
            {
                return false;
            }
            // A socket that can no longer send is reported as lost without being closed here.
            if (!this.m_Socket.IsCanSend())
            {
                this.ConnectLost();
                return false;
            }
            if (NetWorkLogic.kSocketError == this.m_SocketOutputStream.Flush())
            {
                this.m_Socket.close();
                this.ConnectLost();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Parses complete packets out of the input stream, up to the frame budget. A partially
        /// received packet is left in the stream with its header saved, to be finished in a later
        /// frame.
        /// </summary>
        private void ProcessPacket()
        {
            if (this.m_SocketInputStream == null)
            {
                return;
            }
            int nBudgetLeft = this.m_nEachFrame_ProcessPacket_Count;
            // Post-decrement: with a budget of 12 the body runs at most 12 times. If
            // CanProcessPacket is false, the loop exits without decrementing, so the budget is
            // reset rather than grown.
            while (this.m_bCanProcessPacket && nBudgetLeft-- > 0)
            {
                short sMessageSize = 0;
                short sMessageId = 0;
                if (this.m_sBackupMessageId != 0 && this.m_sBackupMessageSize != 0)
                {
                    sMessageSize = this.m_sBackupMessageSize;
                    sMessageId = this.m_sBackupMessageId;
                }
                else
                {
                    Array.Clear(this.m_HeadbyteData, 0, NetWorkLogic.kPacketHeaderSize);
                    // Peek does not consume bytes, so when fewer than 4 bytes are buffered the
                    // loop stops and the partial header waits for more data.
                    if (!this.m_SocketInputStream.Peek(this.m_HeadbyteData, 4u))
                    {
                        break;
                    }
                    if (this.m_bIsEncrypt)
                    {
                        // Only the peeked copy is decrypted; the stream still holds the encrypted
                        // header bytes, which Skip later discards.
                        LogicCppInterface.Decrypt(this.m_nRecvEncryptorIndex, this.m_HeadbyteData, NetWorkLogic.kPacketHeaderSize);
                    }
                    // Example: a size of 20 with id 1100 means a 16-byte body for message 1100.
                    sMessageSize = BitConverter.ToInt16(this.m_HeadbyteData, 0);
                    sMessageId = BitConverter.ToInt16(this.m_HeadbyteData, 2);
                }
                if (!this.m_bNeedMd5)
                {
                    if (sMessageId == 1012)
                    {
                        Singleton<GameTickMsgMgr>.Instance.RecvTick();
                    }
                    // Out-of-range values are only logged. Rejection happens only at the size
                    // check below.
                    if (sMessageSize <= 0 || sMessageSize >= 2045 || sMessageId < 1000 || sMessageId > 3000)
                    {
                        LogModule.Warn("Parse Net Msg Error, CurrMsgId:{0}, CurrMsgSize:{1},Head:{2}, Tail:{3}", new object[]
						{
							sMessageId,
							sMessageSize,
							this.m_SocketInputStream.HeadIndex,
							this.m_SocketInputStream.TailIndex
						});
                    }
                    if (GameAppConst.bGameNetworkMonitor)
                    {
                        Singleton<DataMonitor>.Instance.RecvMsg(sMessageId, sMessageSize);
                    }
                    if (Singleton<GameManager>.Instance.IsDoingLoginGame)
                    {
                        Singleton<GameLoginLog>.Instance.AddLogInfo(string.Format("/{0}/", sMessageId));
                    }
                }
                // A size smaller than the header cannot describe a frame, so the stream cannot be
                // resynchronized. The saved header is cleared and the connection is dropped.
                if (sMessageSize < NetWorkLogic.kPacketHeaderSize)
                {
                    LogModule.Warn("Invalid Net Msg Size, CurrMsgId:{0}, CurrMsgSize:{1}", new object[]
					{
						sMessageId,
						sMessageSize
					});
                    this.m_sBackupMessageSize = 0;
                    this.m_sBackupMessageId = 0;
                    this.m_Socket.close();
                    this.ConnectLost();
                    break;
                }
                // The header was only peeked and is still buffered, so the total packet size is
                // compared with everything buffered. Example: size 20 with 12 bytes buffered saves
                // the header and waits for a later frame.
                if (sMessageSize > this.m_SocketInputStream.Length())
                {
                    this.m_sBackupMessageSize = sMessageSize;
                    this.m_sBackupMessageId = sMessageId;
                    break;
                }
                this.m_sBackupMessageSize = 0;
                this.m_sBackupMessageId = 0;
                try
                {
                    // The buffer is sized to the whole packet size, which is 4 bytes more than the
                    // body needs.
                    if (this.m_MaxRevOnePacketbyteCount < sMessageSize)
                    {
                        this.m_MaxRevOnePacketbyte = new byte[sMessageSize];
                        this.m_MaxRevOnePacketbyteCount = sMessageSize;
                    }
                    Array.Clear(this.m_MaxRevOnePacketbyte, 0, this.m_MaxRevOnePacketbyteCount);
                    // Discards the 4 header bytes, so the Read that follows starts at the body.
                    if (!this.m_SocketInputStream.Skip(4u))
                    {
                        throw PacketException.PacketReadError(string.Format("Can not Create Packet MessageID({0},packetSize{1})", sMessageId, sMessageSize));
                    }
                    uint readByteLen = (uint)(sMessageSize - NetWorkLogic.kPacketHeaderSize);
                    this.m_SocketInputStream.Read(this.m_MaxRevOnePacketbyte, readByteLen);
                    if (this.m_bIsEncrypt)
                    {
                        // The body is decrypted in place, after the header, matching the order in
                        // which the bytes arrived.
                        LogicCppInterface.Decrypt(this.m_nRecvEncryptorIndex, this.m_MaxRevOnePacketbyte, (int)readByteLen);
                    }
                    // Only ids with a registered type that are not struct messages are
                    // deserialized and handled in managed code.
                    Type messageType = this.msgHandlerMgr.GetMessageType(sMessageId);
                    if (messageType != null && !MessageIDCheck.IsStructMsg(sMessageId))
                    {
                        this.msDeserializer.Position = 0L;
                        this.msDeserializer.Write(this.m_MaxRevOnePacketbyte, 0, (int)readByteLen);
                        this.msDeserializer.Position = 0L;
                        object msgBody = this.aotDeserializer.Deserialize(this.msDeserializer, null, messageType, sMessageSize - NetWorkLogic.kPacketHeaderSize);
                        this.msgHandlerMgr.HandleMsg(sMessageId, msgBody);
                    }
                    // This runs independently of the managed dispatch above, so one message can be
                    // handled by both sides. The native call gets the buffer capacity and the
                    // actual body length.
                    if (LogicCppInterface.HadRegNetMsgHandler(this.m_NCppNetWorkLogicIndex, sMessageId))
                    {
                        LogicCppInterface.HandleNetMsg(this.m_NCppNetWorkLogicIndex, sMessageId, this.m_MaxRevOnePacketbyte, (short)this.m_MaxRevOnePacketbyte.Length, (short)readByteLen);
                    }
                }
                catch (PacketException exp)
                {
                    LogModule.LogDebug(exp.ToString(), new object[0]);
                }
                catch (Exception exp2)
                {
                    LogModule.LogDebug(exp2.ToString(), new object[0]);
                }
            }
            // nBudgetLeft ends at -1 only when the whole budget was spent, meaning more packets may be
            // waiting. In that case the next frame's budget grows by 4 (12, 16, 20, ...);
            // otherwise it resets to 12.
            if (nBudgetLeft >= 0)
            {
                this.m_nEachFrame_ProcessPacket_Count = NetWorkLogic.kEachframeProcesspacketCount;
            }
            else
            {
                this.m_nEachFrame_ProcessPacket_Count += 4;
            }
        }
        /// <summary>
        /// Has the same effect as DisconnectServer.
        /// </summary>
        private void Reset()
        {
            this.DisconnectServer();
        }
        /// <summary>
        /// Expects the body already copied into m_SendbyteData. The header is built from the body
        /// length plus 4, low byte first. Example: a 16-byte body with id 1100 (0x044C) gives size
        /// 20, so the header bytes are 0x14 0x00 0x4C 0x04.
        /// </summary>
        public void SendByteDate(short sMessageId, short sMessageSize)
        {
            if (this.m_bNeedMd5)
            {
                LogicCppInterface.SendArrayData(this.m_NCppNetWorkLogicIndex, sMessageId, this.m_SendbyteData, sMessageSize);
                return;
            }
            short sPacketSize = (short)(sMessageSize + NetWorkLogic.kPacketHeaderSize);
            Array.Clear(this.m_LenbyteData, 0, NetWorkLogic.kDatalengthSize);
            this.m_LenbyteData[0] = (byte)sPacketSize;
            this.m_LenbyteData[1] = (byte)(sPacketSize >> 8);
            Array.Clear(this.m_PacketIDbyteData, 0, NetWorkLogic.kPackidSize);
            this.m_PacketIDbyteData[0] = (byte)sMessageId;
            this.m_PacketIDbyteData[1] = (byte)(sMessageId >> 8);
            // Length, id and body are encrypted in the same order as they are written, so the
            // receiver decrypts them as one continuous sequence.
            if (this.connectStatus == NetWorkLogic.ConnectStatus.Connected)
            {
                if (this.m_bIsEncrypt)
                {
                    LogicCppInterface.Encrypt(this.m_nSendEncryptorIndex, this.m_LenbyteData, NetWorkLogic.kDatalengthSize);
                    LogicCppInterface.Encrypt(this.m_nSendEncryptorIndex, this.m_PacketIDbyteData, NetWorkLogic.kPackidSize);
                    LogicCppInterface.Encrypt(this.m_nSendEncryptorIndex, this.m_SendbyteData, sMessageSize);
                }
                this.m_SocketOutputStream.Write(this.m_LenbyteData, 2u);
                this.m_SocketOutputStream.Write(this.m_PacketIDbyteData, 2u);
                this.m_SocketOutputStream.Write(this.m_SendbyteData, (uint)sMessageSize);
                return;
            }
            // While disconnected, the unencrypted header and body go to the backup buffer.
            // SendBackUp encrypts them later with the new connection's encryptor. If backup is
            // disabled, the message is dropped.
            if (this.m_bBackupWhenUnConnect)
            {
                this.DoBackUp(this.m_LenbyteData, NetWorkLogic.kDatalengthSize);
                this.DoBackUp(this.m_PacketIDbyteData, NetWorkLogic.kPackidSize);
                this.DoBackUp(this.m_SendbyteData, sMessageSize);
            }
        }
        [Obsolete]
        public void SendStructMsg(StructMsgBase pMsg, short sMessageId)
        {
        }
        /// <summary>
        /// Serializes into msSerializer, copies the bytes into m_SendbyteData, and sends them
        /// through SendByteDate. The stream's position after Serialize is the body length.
        /// </summary>
        public void SendPacket(object pPacket, short sMessageId)
        {
            if (pPacket == null)
            {
                return;
            }
            LogModule.LogDebug("Send Msg:{0}", new object[]
			{
				sMessageId
			});
            this.msSerializer.Seek(0L, SeekOrigin.Begin);
            this.aotSerializer.Serialize(this.msSerializer, pPacket);
            short sMessageSize = (short)this.msSerializer.Position;
            // The position is cast to short. A length whose cast is negative is dropped without
            // logging.
            if (sMessageSize >= 0)
            {
                // Bodies longer than 1020 bytes would not fit in m_SendbyteData, so they are
                // logged and dropped.
                if (sMessageSize > this.m_SendbyteData.Length)
                {
                    LogModule.Error("消息长度太大，消息ID:{0}, 消息大小:{1}", new object[]
					{
						sMessageId,
						sMessageSize
					});
                    return;
                }
                this.msSerializer.Seek(0L, SeekOrigin.Begin);
                this.msSerializer.Read(this.m_SendbyteData, 0, sMessageSize);
                this.SendByteDate(sMessageId, sMessageSize);
            }
        }
        public void Update()
        {
            if (this.connectStatus == NetWorkLogic.ConnectStatus.Connecting)
            {
                // The elapsed time is truncated to whole seconds before it is compared with the
                // timeout. Example: a 5-second timeout triggers once 5.0 seconds have passed since
                // ConnectToServer.
                if (this.m_ConnectThread != null && this.m_NTimeOutSecond != 0 && (int)(Time.realtimeSinceStartup - this.m_FConnectBeginTime) >= this.m_NTimeOutSecond)
                {
                    bool bTimedOut = false;
                    // IsConnectSuccess is read and the thread invalidated under the thread's own
                    // lock. This stops a connect that completes at the same moment from being
                    // counted as both success and failure.
                    lock (this.m_ConnectThread.objLock)
                    {
                        if (!this.m_ConnectThread.IsConnectSuccess)
                        {
                            bTimedOut = true;
                            this.m_ConnectThread.SetUnValid();
                        }
                    }
                    if (bTimedOut)
                    {
                        this.SetConnectFail("Time out" + this.m_NTimeOutSecond + " sec");
                    }
                    else
                    {
                        this.SetConnectSuccess();
                    }
                    // Setting the timeout to zero makes this check run only once per connect
                    // attempt.
                    this.m_NTimeOutSecond = 0;
                }
                // Once the thread is no longer connecting, its recorded result decides between
                // success and failure.
                if (this.m_ConnectThread != null && !this.m_ConnectThread.ISConnecting)
                {
                    if (this.m_ConnectThread.IsConnectSuccess)
                    {
                        this.SetConnectSuccess();
                    }
                    else
                    {
                        this.SetConnectFail(this.m_ConnectThread.ConnectResultInfo);
                    }
                }
                // No sending, flushing or reading takes place while a connect is pending.
                return;
            }
            // Runs even when not Connected, so native messages queued while offline can be backed
            // up and trigger a reconnect.
            this.GetAndSendCppNetMsg();
            if (this.connectStatus == NetWorkLogic.ConnectStatus.Connected)
            {
                this.ProcessOutput();
                this.WaitPacket();
            }
            if (!this.m_bNeedMd5 && GameAppConst.bGameNetworkMonitor)
            {
                Singleton<DataMonitor>.Instance.Update();
            }
        }
        /// <summary>
        /// Resets both streams and attaches the new socket to them. It then rebuilds both
        /// encryptors so cipher state starts fresh, and broadcasts success with the native index.
        /// </summary>
        private void SetConnectSuccess()
        {
            if (this.m_ConnectThread != null)
            {
                this.connectStatus = NetWorkLogic.ConnectStatus.Connected;
                this.m_CurrUseNetType = Application.internetReachability;
                LogModule.LogDebug("Connect Whit nettype:{0}", new object[]
				{
					this.m_CurrUseNetType
				});
                if (this.m_SocketInputStream != null)
                {
                    this.m_SocketInputStream.CleanUp();
                    this.m_SocketInputStream.SetSocket(this.m_ConnectThread.Socket);
                }
                if (this.m_SocketOutputStream != null)
                {
                    this.m_SocketOutputStream.CleanUp();
                    this.m_SocketOutputStream.SetSocket(this.m_ConnectThread.Socket);
                }
                this.m_Socket = this.m_ConnectThread.Socket;
                this.m_nSendEncryptorIndex = LogicCppInterface.CreateEncryptor(this.m_nSendEncryptorIndex, 0u, 0u);
                this.m_nRecvEncryptorIndex = LogicCppInterface.CreateEncryptor(this.m_nRecvEncryptorIndex, 0u, 0u);
                MessageHelper.Broadcast<int, bool, string>(MessageName.NetworkConnectServerResult, this.CppNetWorkLogicIndex, true, "");
                return;
            }
            // With no connect thread there is no socket to use, so the connection is marked
            // Disconnected.
            this.connectStatus = NetWorkLogic.ConnectStatus.Disconnected;
            Singleton<DataMonitor>.Instance.Clear();
        }
        private void SetConnectFail(string strReason)
        {
            this.connectStatus = NetWorkLogic.ConnectStatus.Disconnected;
            Singleton<DataMonitor>.Instance.Clear();
            MessageHelper.Broadcast<int, bool, string>(MessageName.NetworkConnectServerResult, this.CppNetWorkLogicIndex, false, strReason);
        }
        /// <summary>
        /// Puts the connection into the Connecting state without starting a thread. Update then
        /// skips all traffic until the connect thread or the timeout resolves the state.
        /// </summary>
        public void WaitConnected()
        {
            this.connectStatus = NetWorkLogic.ConnectStatus.Connecting;
        }
        /// <summary>
        /// A socket that is invalid or no longer connected is reported as lost. Exceptions raised
        /// while reading or parsing are logged and not rethrown.
        /// </summary>
        private void WaitPacket()
        {
            try
            {
                if (!this.m_Socket.IsValid || !this.m_Socket.IsConnected)
                {
                    this.ConnectLost();
                }
                else if (this.ProcessInput())
                {
                    this.ProcessPacket();
                }
            }
            catch (Exception ex)
            {
                LogModule.LogDebug(ex.Message, new object[0]);
            }
        }
        /// <summary>
        /// While false, ProcessPacket handles nothing, and received bytes stay in the input stream
        /// for later frames.
        /// </summary>
        public bool CanProcessPacket
        {
            get
            {
                return this.m_bCanProcessPacket;
            }
            set
            {
                this.m_bCanProcessPacket = value;
            }
        }
        /// <summary>
        /// Moves already-framed bytes from a native send queue to the output stream, encrypting the
        /// whole block at once. During login only the connection-message queue is drained;
        /// otherwise the general queue is.
        /// </summary>
        private void GetAndSendCppNetMsg()
        {
            // With backup enabled, nothing is sent until the connect-server GUI instance exists,
            // because the branches below read it.
            if (this.m_bBackupWhenUnConnect && AppLogic.GUIConnectServer.Instance == null)
            {
                return;
            }
            if (this.m_bBackupWhenUnConnect && AppLogic.GUIConnectServer.Instance.IsLogining)
            {
                int sendNetMsgSize_ConnMsg = LogicCppInterface.GetSendNetMsgSize_ConnMsg(this.m_NCppNetWorkLogicIndex);
                // Connection messages stay queued on the native side until the connection is up.
                if (sendNetMsgSize_ConnMsg > 0 && this.connectStatus == NetWorkLogic.ConnectStatus.Connected)
                {
                    if (sendNetMsgSize_ConnMsg > this.m_ArrSendCppMsgBuf.Length)
                    {
                        this.m_ArrSendCppMsgBuf = new byte[sendNetMsgSize_ConnMsg];
                    }
                    LogicCppInterface.GetSendNetBuf_ConnMsg(this.m_NCppNetWorkLogicIndex, this.m_ArrSendCppMsgBuf);
                    if (this.m_bIsEncrypt)
                    {
                        LogicCppInterface.Encrypt(this.m_nSendEncryptorIndex, this.m_ArrSendCppMsgBuf, sendNetMsgSize_ConnMsg);
                    }
                    this.m_SocketOutputStream.Write(this.m_ArrSendCppMsgBuf, (uint)sendNetMsgSize_ConnMsg);
                    return;
                }
            }
            else
            {
                int sendNetMsgSize = LogicCppInterface.GetSendNetMsgSize(this.m_NCppNetWorkLogicIndex);
                if (sendNetMsgSize > 0)
                {
                    if (this.connectStatus == NetWorkLogic.ConnectStatus.Connected)
                    {
                        if (sendNetMsgSize > this.m_ArrSendCppMsgBuf.Length)
                        {
                            this.m_ArrSendCppMsgBuf = new byte[sendNetMsgSize];
                        }
                        LogicCppInterface.GetSendNetBuf(this.m_NCppNetWorkLogicIndex, this.m_ArrSendCppMsgBuf);
                        if (this.m_bIsEncrypt)
                        {
                            LogicCppInterface.Encrypt(this.m_nSendEncryptorIndex, this.m_ArrSendCppMsgBuf, sendNetMsgSize);
                        }
                        this.m_SocketOutputStream.Write(this.m_ArrSendCppMsgBuf, (uint)sendNetMsgSize);
                        if (!this.m_bNeedMd5)
                        {
                            // On a jammed or lost network state, a tip is shown for 3 seconds. The
                            // bytes have already been written to the output stream.
                            if (Singleton<GameTickMsgMgr>.Instance.CheckNetWork() == GameTickMsgMgr.GameNetWorkState.JAM)
                            {
                                MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgTip.ShowMsg(ND.GET_STR(10325u), 3f);
                                return;
                            }
                            if (Singleton<GameTickMsgMgr>.Instance.CheckNetWork() == GameTickMsgMgr.GameNetWorkState.LOST)
                            {
                                MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgTip.ShowMsg(ND.GET_STR(10325u), 3f);
                            }
                        }
                    }
                    else if (this.m_bBackupWhenUnConnect)
                    {
                        LogicCppInterface.BackupNetMsg(this.m_NCppNetWorkLogicIndex);
                        AppLogic.GUIConnectServer.Instance.DoConnect();
                    }
                }
            }
        }
        /// <summary>
        /// Appends nLen bytes to m_BackupBuf, growing it to the exact size needed. Example: with
        /// 1020 of 1024 bytes used, adding 8 gives a new 1028-byte buffer holding the old contents.
        /// Each call also requests a reconnect.
        /// </summary>
        private void DoBackUp(byte[] arrDataBytes, int nLen)
        {
            if (!this.m_bBackupWhenUnConnect)
            {
                return;
            }
            if (this.m_BackupBuf == null)
            {
                this.m_BackupBuf = new byte[1024];
            }
            if (this.m_BackupBuf.Length < this.m_nBackupLen + nLen)
            {
                byte[] oldBuf = new byte[this.m_BackupBuf.Length];
                Array.Copy(this.m_BackupBuf, 0, oldBuf, 0, this.m_BackupBuf.Length);
                this.m_BackupBuf = new byte[this.m_nBackupLen + nLen];
                Array.Copy(oldBuf, 0, this.m_BackupBuf, 0, oldBuf.Length);
            }
            Array.Copy(arrDataBytes, 0, this.m_BackupBuf, this.m_nBackupLen, nLen);
            this.m_nBackupLen += nLen;
            AppLogic.GUIConnectServer.Instance.DoConnect();
        }
        /// <summary>
        /// Called after a reconnect. It sends the managed backup, encrypted in one block with the
        /// new encryptor, and then the native backup.
        /// </summary>
        public void SendBackUp()
        {
            if (this.m_bBackupWhenUnConnect && this.connectStatus == NetWorkLogic.ConnectStatus.Connected)
            {
                if (this.m_nBackupLen > 0)
                {
                    LogicCppInterface.Encrypt(this.m_nSendEncryptorIndex, this.m_BackupBuf, this.m_nBackupLen);
                    this.m_SocketOutputStream.Write(this.m_BackupBuf, (uint)this.m_nBackupLen);
                    this.m_nBackupLen = 0;
                }
                LogicCppInterface.SendBackupNetMsg(this.m_NCppNetWorkLogicIndex);
            }
        }
        /// <summary>
        /// Drops both the managed and native backups without sending them.
        /// </summary>
        public void ClearBackUp()
        {
            this.m_nBackupLen = 0;
            LogicCppInterface.ClearBackupNetMsg(this.m_NCppNetWorkLogicIndex);
        }
    }
}
