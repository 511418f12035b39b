/*
 * Login entry window that closes all open common dialogs when initialized and opens the login
 * sub-dialog when its login button is clicked.
 */
namespace AppLogic.MainScene.Login
{
    class GuiAppLoginDlg2 : GUIBaseWindow
    {
        public override void Init(CppMsg.CppMsgStrInfo initInfo, bool bIsReturn)
        {
            if (null != MyGUI.CommonDlg.GuiCommonDlg.Instance)
            {
                MyGUI.CommonDlg.GuiCommonDlg.Instance.CloseAll();
            }
        }

        public void OnBtnLoginClick()
        {
            AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.LoginDlg);
        }

    }
}
