using MyGUI.GUICtrl;

namespace MyGUI.CommonDlg
{
    /// <summary>
    /// Asks before a novel downloads over mobile data while the "Wi-Fi only" setting is on; the
    /// answer goes to the callback (Ok downloads).
    /// </summary>
    public class GuiMsgBoxNovelNetSetting
    {
        public static void Show(GuiCommonDlg.CommonDlgCallBack callBack)
        {
            GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(ND.GET_STR(ECommonStringType.NovelNetSettingMsg), callBack,
                ND.GET_STR(ECommonStringType.NovelNetSettingTitle), "", "");
        }
    }
}
