/*
 * Wraps one Socket and checks for null before every use, so it works as a handle that can be
 * closed once and then stays empty. SocketInputStream and SocketOutputStream read and write
 * through its Socket property.
 */
using System.Net.Sockets;
namespace SPacket.SocketInstance
{
    /// <summary>
    /// A connected TCP socket as the network logic uses it: polled for reading and writing, closed once.
    /// </summary>
    public class SocketInstance
    {
        /// <summary>
        /// Set to null by close, which makes IsValid and IsConnected false and makes the poll
        /// methods return false from then on.
        /// </summary>
        private Socket m_Socket;
        public SocketInstance(Socket socket)
        {
            this.m_Socket = socket;
        }
        public Socket Socket
        {
            get
            {
                return this.m_Socket;
            }
        }
        public bool IsValid
        {
            get
            {
                return this.m_Socket != null;
            }
        }
        public bool IsConnected
        {
            get
            {
                return this.m_Socket != null && this.m_Socket.Connected;
            }
        }
        /// <summary>
        /// A zero timeout makes Poll return at once, so this never blocks; SelectRead is also true
        /// when the peer has closed, which a receive then shows as 0 bytes.
        /// </summary>
        public bool IsCanReceive()
        {
            return this.m_Socket != null && this.m_Socket.Poll(0, SelectMode.SelectRead);
        }
        /// <summary>
        /// True when no error is pending on the socket; it does not check whether there is room to
        /// send.
        /// </summary>
        public bool IsCanSend()
        {
            return this.m_Socket != null && !this.m_Socket.Poll(0, SelectMode.SelectError);
        }
        public void close()
        {
            if (this.m_Socket != null)
            {
                this.m_Socket.Close();
                // Nulling the field makes a second close do nothing.
                this.m_Socket = null;
            }
        }
    }
}
