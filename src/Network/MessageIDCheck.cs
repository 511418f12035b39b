namespace Network
{
    public class MessageIDCheck
    {
        /// <summary>
        /// Game server messages (ids 1000 to 3000) carry C structs that the native core reads; the others
        /// carry protobuf bodies.
        /// </summary>
        public static bool IsStructMsg(short msgId)
        {
            return msgId >= 1000 && msgId <= 3000;
        }
    }
}
