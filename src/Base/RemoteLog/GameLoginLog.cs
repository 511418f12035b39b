namespace Base.RemoteLog
{
    /// <summary>
    /// Trace of the steps of a game login (message ids received, actions), written to the log.
    /// </summary>
    public class GameLoginLog
    {
        public void AddLogInfo(string strInfo)
        {
            LogModule.LogDebug("GameLoginLog {0}", new object[]
            {
                strInfo
            });
        }
    }
}
