namespace GameLogic
{
    public class GameAppConst
    {
        // Turns on the game network's traffic monitor (DataMonitor).
        public static bool bGameNetworkMonitor = false;
    }
}
