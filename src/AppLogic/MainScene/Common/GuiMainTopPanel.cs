using UnityEngine;
using UnityEngine.UI;

namespace AppLogic.MainScene.Common
{
    /// <summary>
    /// The bar over the main windows: the notices button, with its badge while a notice is unread.
    /// It asks for the notices each time the app network connects.
    /// </summary>
    public class GuiMainTopPanel : MonoBehaviour
    {
        static GuiMainTopPanel m_Instance;

        public Image imgNoticeFlag;

        void Awake()
        {
            m_Instance = this;
            MessageHelper.AddListener<int, bool, string>(MessageName.NetworkConnectServerResult, OnConnectResult);
        }

        void OnDestroy()
        {
            MessageHelper.RemoveListener<int, bool, string>(MessageName.NetworkConnectServerResult, OnConnectResult);
        }

        void OnConnectResult(int nNetWorkIndex, bool bSuccess, string strReason)
        {
            if (bSuccess && nNetWorkIndex == Singleton<AppManager>.Instance.appNetwork.CppNetWorkLogicIndex)
            {
                SafetyNoticeData.SendQuery();
            }
        }

        /// <summary>
        /// Shows the badge while any notice is unread.
        /// </summary>
        public static void FlashNoticeState()
        {
            if (m_Instance != null)
            {
                m_Instance.imgNoticeFlag.gameObject.SetActive(Singleton<AppManager>.Instance.safetyNoticeData.HasUnread());
            }
        }

        public void BtnNoticeClick()
        {
            AppMainScene.ShowAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.SafetyNoticeDlg, null, AppMainScene.EnumSubDlgAppCommon.MaxIndex, false);
        }
    }
}
