using GameLogic.Login;
using Network;
using Network.StructMsg;
using UnityEngine;
namespace AppLogic
{
    /// <summary>
    /// The game's login step. While it exists the game network sends what the native core queues, and
    /// reconnects through it when there is something to send and no connection; once connected it logs in
    /// (again) with the account and check value it was given.
    /// </summary>
    public class GUIConnectServer : MonoBehaviour
    {
        public static GUIConnectServer Instance;
        // True while logging in to the game server: only the connection messages are sent meanwhile.
        public bool IsLogining;
        // The text of each login-failure word of the game server's channel 2115.
        static readonly System.Collections.Generic.Dictionary<string, uint> m_FailWordStrs = new System.Collections.Generic.Dictionary<string, uint>
        {
            { "ip", 10315 }, { "chgpwd", 10316 }, { "freeze", 10317 }, { "susKickOut", 10318 },
        };
        private uint m_idAccount;
        private uint m_dwCheckValue;
        // True once the hero is in the game: a new connection then logs in again and sends what was backed up.
        private bool m_bInGame;
        private void Awake()
        {
            GUIConnectServer.Instance = this;
            MessageHelper.AddListener<int, bool, string>(MessageName.NetworkConnectServerResult, OnConnectResult);
            MessageHelper.AddListener<string, string>(MessageName.LoginGameServerFail, OnLoginFail);
            MessageHelper.AddListener(MessageName.LoginGameServerSucc, OnLoginSucc);
        }
        private void OnDestroy()
        {
            GUIConnectServer.Instance = null;
            MessageHelper.RemoveListener<int, bool, string>(MessageName.NetworkConnectServerResult, OnConnectResult);
            MessageHelper.RemoveListener<string, string>(MessageName.LoginGameServerFail, OnLoginFail);
            MessageHelper.RemoveListener(MessageName.LoginGameServerSucc, OnLoginSucc);
        }
        /// <summary>
        /// Logs in to the game server of the common config (GameServerIP, GameServerPort) with the account id
        /// and its check value, as the server and login windows hand them on.
        /// </summary>
        public void LoginGame(uint idAccount, uint dwCheckValue)
        {
            m_idAccount = idAccount;
            m_dwCheckValue = dwCheckValue;
            m_bInGame = false;
            IsLogining = true;
            Singleton<GameManager>.Instance.IsDoingLoginGame = true;
            GameContent.Config.CommonConfig config = Singleton<GameContents>.Instance.commonConfig;
            Singleton<GameManager>.Instance.gameNetwork.ConnectToServer(config.GetStrValue("GameServerIP"), config.GetNValue("GameServerPort"), 0, 10);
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
        private void OnConnectResult(int nNetIndex, bool bSuccess, string strReason)
        {
            if (nNetIndex != Singleton<GameManager>.Instance.gameNetwork.CppNetWorkLogicIndex || m_idAccount == 0)
            {
                return;
            }
            if (!bSuccess)
            {
                if (IsLogining)
                {
                    EndLogin();
                    ND.ShowOk(ND.GET_STR(10174));
                }
                return;
            }
            IsLogining = true;
            Singleton<GameManager>.Instance.IsDoingLoginGame = true;
            MsgConnect.SendConnectGameServerMsg(m_idAccount, m_dwCheckValue);
        }
        private void OnLoginFail(string strCode, string strParam)
        {
            EndLogin();
            Singleton<GameManager>.Instance.gameNetwork.DisconnectServer();
            uint idStr;
            if (m_FailWordStrs.TryGetValue(strCode, out idStr))
            {
                ND.ShowOk(idStr, strParam);
            }
            else
            {
                ND.ShowOk(TranslateLoginGameErrorCode.TransLGErrorCode(strCode));
            }
        }
        private void OnLoginSucc()
        {
            EndLogin();
            if (m_bInGame)
            {
                Singleton<GameManager>.Instance.gameNetwork.SendBackUp();
                return;
            }
            m_bInGame = true;
            AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.GameMainDlg, null, AppMainScene.EnumSubDlg.InfoDlg, false);
        }
        private void EndLogin()
        {
            IsLogining = false;
            Singleton<GameManager>.Instance.IsDoingLoginGame = false;
        }
    }
}
