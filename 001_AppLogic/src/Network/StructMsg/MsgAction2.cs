namespace Network.StructMsg
{
    /// <summary>The second action message (CppMsgAction2).</summary>
    class MsgAction2
    {
        public static void QueryBestBattle()
        {
        }
    }
}
