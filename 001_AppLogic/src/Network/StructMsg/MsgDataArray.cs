namespace Network.StructMsg
{
    /// <summary>Arrays of values asked of the game server (CppMsgDataArray).</summary>
    class MsgDataArray
    {
        public static void SendQueryTalentAddAttr()
        {
        }
    }
}
