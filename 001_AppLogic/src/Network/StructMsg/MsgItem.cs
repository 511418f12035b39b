namespace Network.StructMsg
{
    /// <summary>Item queries sent to the game server (CppMsgItem): the market's booths.</summary>
    class MsgItem
    {
        public static void QueryRemoteBoothByNum(uint nBooth, bool bSame)
        {
        }

        public static void QueryRemotePreBooth()
        {
        }

        public static void QueryRemoteNextBooth()
        {
        }
    }
}
