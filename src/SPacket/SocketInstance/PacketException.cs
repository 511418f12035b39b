/*
 * Signals packet read, create or execute failures as an IOException. Each factory prefixes the
 * message with its failure kind, and ProcessPacket catches the type separately and logs it.
 */
using System.IO;
namespace SPacket.SocketInstance
{
    public class PacketException : IOException
    {
        internal PacketException(string message) : base(message)
        {
        }
        internal static PacketException PacketCreateError(string msg)
        {
            return new PacketException("PacketException CreateError:" + msg);
        }
        internal static PacketException PacketExecuteError(string msg)
        {
            return new PacketException("PacketException ExecuteError:" + msg);
        }
        /// <summary>
        /// Thrown by ProcessPacket when the header bytes cannot be skipped.
        /// </summary>
        internal static PacketException PacketReadError(string msg)
        {
            return new PacketException("PacketException ReadError:" + msg);
        }
    }
}
