using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.CommonDlg
{
    /// <summary>
    /// A message with a title and two buttons; each hides the dialog and answers Ok or Cancel.
    /// </summary>
    public class GuiCommonDlg_OkCancel : MonoBehaviour
    {
        public Text txtTitle;
        public Text txtMsg;
        public Text txtOk;
        public Text txtCancel;

        GuiCommonDlg.CommonDlgCallBack m_DelCallBack;
        string m_StrOkText;
        string m_StrCancelText;

        void Awake()
        {
            m_StrOkText = txtOk.text;
            m_StrCancelText = txtCancel.text;
        }

        /// <summary>
        /// Empty button texts keep the dialog's own.
        /// </summary>
        public void ShowMsg(string msg, GuiCommonDlg.CommonDlgCallBack callBack, string title, string okText, string cancelText)
        {
            gameObject.SetActive(true);
            txtTitle.text = title;
            txtMsg.text = msg;
            txtOk.text = string.IsNullOrEmpty(okText) ? m_StrOkText : okText;
            txtCancel.text = string.IsNullOrEmpty(cancelText) ? m_StrCancelText : cancelText;
            m_DelCallBack = callBack;
        }

        /// <summary>
        /// Hides the dialog without answering.
        /// </summary>
        public void Close()
        {
            gameObject.SetActive(false);
            m_DelCallBack = null;
        }

        public void BtnOkClick()
        {
            Answer(GuiCommonDlg.EnumCommonDlgResult.Ok);
        }

        public void BtnCancelClick()
        {
            Answer(GuiCommonDlg.EnumCommonDlgResult.Cancel);
        }

        private void Answer(GuiCommonDlg.EnumCommonDlgResult result)
        {
            GuiCommonDlg.CommonDlgCallBack callBack = m_DelCallBack;
            Close();
            if (callBack != null)
            {
                callBack(result);
            }
        }
    }
}
