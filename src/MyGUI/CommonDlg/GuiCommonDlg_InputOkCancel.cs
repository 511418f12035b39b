using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.CommonDlg
{
    /// <summary>
    /// A message with a title, an input field and two buttons; each hides the dialog and answers
    /// Ok with the text typed, or Cancel.
    /// </summary>
    public class GuiCommonDlg_InputOkCancel : MonoBehaviour
    {
        public Text txtTitle;
        public Text txtMsg;
        public InputField edtInput;
        public Text txtOk;
        public Text txtCancel;

        GuiCommonDlg.CommonDlgCallBackEx m_DelCallBack;
        string m_StrOkText;
        string m_StrCancelText;

        void Awake()
        {
            m_StrOkText = txtOk.text;
            m_StrCancelText = txtCancel.text;
        }

        /// <summary>
        /// Empty button texts keep the dialog's own; the input starts empty.
        /// </summary>
        public void ShowMsg(string msg, GuiCommonDlg.CommonDlgCallBackEx callBack, string title, string okText, string cancelText)
        {
            gameObject.SetActive(true);
            txtTitle.text = title;
            txtMsg.text = msg;
            edtInput.text = "";
            txtOk.text = string.IsNullOrEmpty(okText) ? m_StrOkText : okText;
            txtCancel.text = string.IsNullOrEmpty(cancelText) ? m_StrCancelText : cancelText;
            m_DelCallBack = callBack;
        }

        public void BtnOkClick()
        {
            Answer(GuiCommonDlg.EnumCommonDlgResult.Ok, edtInput.text);
        }

        public void BtnCancelClick()
        {
            Answer(GuiCommonDlg.EnumCommonDlgResult.Cancel, "");
        }

        private void Answer(GuiCommonDlg.EnumCommonDlgResult result, string text)
        {
            gameObject.SetActive(false);
            GuiCommonDlg.CommonDlgCallBackEx callBack = m_DelCallBack;
            m_DelCallBack = null;
            if (callBack != null)
            {
                callBack(result, text);
            }
        }
    }
}
