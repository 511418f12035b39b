namespace MyGUI
{
    /// <summary>
    /// Ids of the controls whose events the native core handles (CppGuiEventHandler.Handle).
    /// </summary>
    public class CrtlIdDef
    {
        public const uint AppMain_PassportUnbindDlg_GetVeriCodeBtn = 1101;
        public const uint AppMain_PassportUnbindDlg_OkBtn = 1102;
    }
}
