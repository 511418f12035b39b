/*
 * Opens a TCP connection off the calling thread: ConnectToServer marks the attempt as running and
 * starts a background thread that waits, resolves, connects and publishes a SocketInstance. The
 * owner polls ISConnecting until false, then reads IsConnectSuccess and Socket, or
 * ConnectResultInfo on failure. SetUnValid lets the owner abandon an attempt, and objLock is held
 * while validity is checked and the socket published.
 */
using SPacket.SocketInstance;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
namespace Network
{
    /// <summary>
    /// Connects a TCP socket on a background thread. The owner polls ISConnecting and IsConnectSuccess; a
    /// connect that finishes after SetUnValid closes its socket.
    /// </summary>
    public class NetConnectThread
    {
        public object objLock = new object();
        public volatile SocketInstance Socket;
        public volatile bool IsConnectSuccess;
        public volatile bool ISConnecting;
        public volatile string ConnectResultInfo = "";
        private bool m_bValid = true;
        public void ConnectToServer(string szServerAddr, int nServerPort, int nSleepTime)
        {
            // Set before the thread starts, so a poll right after this call already sees the
            // attempt as running.
            this.ISConnecting = true;
            Thread thread = new Thread(() => this.Connect(szServerAddr, nServerPort, nSleepTime));
            thread.IsBackground = true;
            thread.Start();
        }
        public void SetUnValid()
        {
            this.m_bValid = false;
        }
        private void Connect(string szServerAddr, int nServerPort, int nSleepTime)
        {
            Socket socket = null;
            try
            {
                if (nSleepTime > 0)
                {
                    Thread.Sleep(nSleepTime);
                }
                IPAddress address;
                if (!IPAddress.TryParse(szServerAddr, out address))
                {
                    // A host name uses only its first resolved address; an empty result throws and
                    // ends the attempt as a failure.
                    address = Dns.GetHostAddresses(szServerAddr)[0];
                }
                socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                socket.NoDelay = true;
                socket.Connect(address, nServerPort);
                lock (this.objLock)
                {
                    if (this.m_bValid)
                    {
                        this.Socket = new SocketInstance(socket);
                        this.IsConnectSuccess = true;
                        // Clearing the local hands the socket to the SocketInstance so the finally
                        // block leaves it open; after SetUnValid it stays set and is closed there.
                        socket = null;
                    }
                }
            }
            catch (Exception ex)
            {
                this.ConnectResultInfo = ex.Message;
            }
            finally
            {
                if (socket != null)
                {
                    socket.Close();
                }
                // Cleared last on success, failure or abandon, so once pollers see false the other
                // results are settled.
                this.ISConnecting = false;
            }
        }
    }
}
