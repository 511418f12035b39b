namespace Network.StructMsg
{
    /// <summary>
    /// Base of the legacy C-struct messages of the game server, which the native core reads.
    /// </summary>
    public class StructMsgBase
    {
    }
}
