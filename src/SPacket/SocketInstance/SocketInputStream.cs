using System;
using System.Net.Sockets;
namespace SPacket.SocketInstance
{
    /// <summary>
    /// Receive buffer over a socket: bytes [HeadIndex, TailIndex) are buffered. It grows from its initial
    /// size up to its maximum; read bytes are dropped from the front.
    /// </summary>
    public class SocketInputStream
    {
        private SocketInstance m_Socket;
        private byte[] m_Buffer;
        private uint m_nMaxBytes;
        public uint HeadIndex;
        public uint TailIndex;
        public SocketInputStream(SocketInstance socket, uint nInitBytes = 262144u, uint nMaxBytes = 524288u)
        {
            this.m_Socket = socket;
            this.m_Buffer = new byte[nInitBytes];
            this.m_nMaxBytes = nMaxBytes;
        }
        public void SetSocket(SocketInstance socket)
        {
            this.m_Socket = socket;
        }
        public void CleanUp()
        {
            this.HeadIndex = 0u;
            this.TailIndex = 0u;
        }
        public uint Length()
        {
            return this.TailIndex - this.HeadIndex;
        }
        /// <summary>
        /// Reads what the socket has: returns the byte count, 0 when the peer has closed, 0xFFFFFFFF on an
        /// error or when the buffer is full at its maximum size.
        /// </summary>
        public uint Fill()
        {
            if (this.m_Socket == null || this.m_Socket.Socket == null)
            {
                return uint.MaxValue;
            }
            uint length = this.Length();
            Array.Copy(this.m_Buffer, this.HeadIndex, this.m_Buffer, 0, length);
            this.HeadIndex = 0u;
            this.TailIndex = length;
            int available = Math.Max(this.m_Socket.Socket.Available, 1);
            if (this.m_Buffer.Length - length < available && this.m_Buffer.Length < this.m_nMaxBytes)
            {
                Array.Resize(ref this.m_Buffer, (int)Math.Min(this.m_nMaxBytes, Math.Max(length + available, this.m_Buffer.Length * 2)));
            }
            if (this.m_Buffer.Length == length)
            {
                return uint.MaxValue;
            }
            try
            {
                int received = this.m_Socket.Socket.Receive(this.m_Buffer, (int)length, Math.Min(available, this.m_Buffer.Length - (int)length), SocketFlags.None);
                this.TailIndex += (uint)received;
                return (uint)received;
            }
            catch (SocketException)
            {
                return uint.MaxValue;
            }
        }
        public bool Peek(byte[] arrBuf, uint nLen)
        {
            if (this.Length() < nLen)
            {
                return false;
            }
            Array.Copy(this.m_Buffer, this.HeadIndex, arrBuf, 0, nLen);
            return true;
        }
        public bool Skip(uint nLen)
        {
            if (this.Length() < nLen)
            {
                return false;
            }
            this.HeadIndex += nLen;
            return true;
        }
        public uint Read(byte[] arrBuf, uint nLen)
        {
            nLen = Math.Min(nLen, this.Length());
            Array.Copy(this.m_Buffer, this.HeadIndex, arrBuf, 0, nLen);
            this.HeadIndex += nLen;
            return nLen;
        }
    }
}
