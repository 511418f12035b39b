using Network;
using UnityEngine;
namespace AppLogic
{
    /// <summary>
    /// The game's connect window. While it exists the game network sends what the native core queues, and
    /// reconnects through it when there is something to send and no connection.
    /// </summary>
    public class GUIConnectServer : MonoBehaviour
    {
        public static GUIConnectServer Instance;
        // True while logging in to the game server: only the connection messages are sent meanwhile.
        public bool IsLogining;
        private void Awake()
        {
            GUIConnectServer.Instance = this;
        }
        private void OnDestroy()
        {
            GUIConnectServer.Instance = null;
        }
        /// <summary>Reconnects the game network to the server it last used, unless it is connecting already.</summary>
        public void DoConnect()
        {
            NetWorkLogic gameNetwork = Singleton<GameManager>.Instance.gameNetwork;
            if (gameNetwork.GetConnectStautus() != NetWorkLogic.ConnectStatus.Connecting)
            {
                gameNetwork.ConnectToServer(gameNetwork.GetIp(), gameNetwork.GetPort(), 0);
            }
        }
    }
}
