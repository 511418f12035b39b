using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.CommonDlg
{
    /// <summary>
    /// A message with one button; the button hides the dialog and answers Ok.
    /// </summary>
    public class GuiCommonDlg_Ok : MonoBehaviour
    {
        public Text txtMsg;
        public Text txtOk;

        GuiCommonDlg.CommonDlgCallBack m_DelCallBack;
        string m_StrOkText;

        void Awake()
        {
            m_StrOkText = txtOk.text;
        }

        public void ShowMsg(uint strIndex, GuiCommonDlg.CommonDlgCallBack callBack = null, string okText = "")
        {
            ShowMsg(Singleton<GameContents>.Instance.strDefConfig.GetStrById(strIndex), callBack, okText);
        }

        /// <summary>
        /// An empty button text keeps the dialog's own.
        /// </summary>
        public void ShowMsg(string msg, GuiCommonDlg.CommonDlgCallBack callBack = null, string okText = "")
        {
            gameObject.SetActive(true);
            txtMsg.text = msg;
            txtOk.text = string.IsNullOrEmpty(okText) ? m_StrOkText : okText;
            m_DelCallBack = callBack;
        }

        public void BtnOkClick()
        {
            // Hidden first, so that the callback may show the dialog again.
            gameObject.SetActive(false);
            GuiCommonDlg.CommonDlgCallBack callBack = m_DelCallBack;
            m_DelCallBack = null;
            if (callBack != null)
            {
                callBack(GuiCommonDlg.EnumCommonDlgResult.Ok);
            }
        }
    }
}
