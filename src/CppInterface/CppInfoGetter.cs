namespace CppInterface
{
    /// <summary>
    /// Facts about the device's account that the native core holds; here they come from the common
    /// config.
    /// </summary>
    public class CppInfoGetter
    {
        /// <summary>
        /// The box account, the name of the device's own folder under the persistent data.
        /// </summary>
        public static string GetCurrBoxAccount()
        {
            return Singleton<GameContents>.Instance.commonConfig.GetStrValue("BoxAccount");
        }

        /// <summary>
        /// Opens the system's network settings; this machine has none to open, so it is logged.
        /// </summary>
        public static void OpenSystemSetDlg()
        {
            LogModule.LogDebug("Open the system network settings");
        }
    }
}
