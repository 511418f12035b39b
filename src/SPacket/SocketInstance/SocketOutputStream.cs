/*
 * Keeps outgoing bytes in one array that grows as needed: Write appends at m_nLength, and Flush
 * sends from the front and moves the unsent rest down to index 0. Bytes leave in the order they
 * were written, and a partial send loses nothing, because the rest waits for the next Flush.
 * CleanUp drops everything pending.
 */
using System;
using System.Net.Sockets;
namespace SPacket.SocketInstance
{
    /// <summary>
    /// Send buffer over a socket: Write appends, Flush hands what it can to the socket.
    /// </summary>
    public class SocketOutputStream
    {
        private SocketInstance m_Socket;
        private byte[] m_Buffer;
        /// <summary>
        /// The number of bytes waiting to be sent, held in m_Buffer from index 0 up to this count.
        /// </summary>
        private int m_nLength;
        public SocketOutputStream(SocketInstance socket, uint nInitBytes = 8192u, uint nMaxBytes = 20480u)
        {
            this.m_Socket = socket;
            this.m_Buffer = new byte[nInitBytes];
        }
        public void SetSocket(SocketInstance socket)
        {
            this.m_Socket = socket;
        }
        public void CleanUp()
        {
            this.m_nLength = 0;
        }
        public void Write(byte[] arrBuf, uint nLen)
        {
            if (this.m_Buffer.Length < this.m_nLength + (int)nLen)
            {
                // Grows to at least double the size. Example: an 8192-byte buffer holding 8000
                // bytes, then a 500-byte write, resizes to max(8500, 16384) = 16384.
                Array.Resize(ref this.m_Buffer, Math.Max(this.m_nLength + (int)nLen, this.m_Buffer.Length * 2));
            }
            Array.Copy(arrBuf, 0, this.m_Buffer, this.m_nLength, nLen);
            this.m_nLength += (int)nLen;
        }
        /// <summary>Returns the byte count sent, 0xFFFFFFFF on a socket error.</summary>
        public uint Flush()
        {
            // With no socket or nothing pending, it returns 0, the same as a send of no bytes.
            if (this.m_Socket == null || this.m_Socket.Socket == null || this.m_nLength == 0)
            {
                return 0u;
            }
            SocketError error;
            // The overload with an out error reports socket errors through error instead of
            // throwing, and may send fewer bytes than asked.
            int sent = this.m_Socket.Socket.Send(this.m_Buffer, 0, this.m_nLength, SocketFlags.None, out error);
            // WouldBlock is not an error here: whatever was not sent stays buffered for a later
            // Flush.
            if (error != SocketError.Success && error != SocketError.WouldBlock)
            {
                return uint.MaxValue;
            }
            // Moves the unsent tail to the front. Example: 100 bytes pending and 60 sent leaves
            // bytes 60..99 at 0..39, and the length becomes 40.
            Array.Copy(this.m_Buffer, sent, this.m_Buffer, 0, this.m_nLength - sent);
            this.m_nLength -= sent;
            return (uint)sent;
        }
    }
}
