/*
 * Gathers the common dialogs, set in the editor, into one scene object that Awake stores in the
 * static Instance. ND and other callers reach each dialog through Instance, which stays null until
 * that Awake has run. The enum and the two delegates are the answers the dialogs hand back; the
 * second delegate also carries the typed text.
 */
using UnityEngine;

namespace MyGUI.CommonDlg
{
    /// <summary>
    /// The common dialogs, one object holding each; reached through Instance once loaded.
    /// </summary>
    public class GuiCommonDlg : MonoBehaviour
    {
        public enum EnumCommonDlgResult
        {
            Ok,
            Cancel,
            WaitTimeOut,
        }

        public delegate void CommonDlgCallBack(EnumCommonDlgResult enumResult);
        public delegate void CommonDlgCallBackEx(EnumCommonDlgResult enumResult, string strText);

        public static GuiCommonDlg Instance;

        public GuiCommonDlg_Ok dlgOk;
        public GuiCommonDlg_OkCancel dlgOkCancel;
        public GuiCommonDlg_InputOkCancel dlgInputOkCancel;
        public GuiCommonDlg_Tip dlgTip;
        public GuiCommonDlg_Tip dlgTip2;
        public GuiCommonDlg_Integral dlgIntegral;
        public GuiNotNetwork guiNotNetwork;
        public GuiCommonDlg_Wait dlgWait;
        public AutoUpdateWnd dlgAudoUpdate;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Hides every dialog without answering any callback.
        /// </summary>
        public void CloseAll()
        {
            // These two dialogs have no Close, so they are only hidden; their next ShowMsg
            // replaces the callback they hold.
            dlgOk.gameObject.SetActive(false);
            dlgOkCancel.Close();
            dlgInputOkCancel.gameObject.SetActive(false);
            dlgTip.Close();
            dlgTip2.Close();
            dlgWait.Close();
        }
    }
}
