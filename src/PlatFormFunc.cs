using System.IO;
using MyGUI.CommonDlg;

/// <summary>
/// Calls into the device: toasts, the package installer and the battery.
/// </summary>
public class PlatFormFunc
{
    /// <summary>
    /// A toast shown through the tip dialog; duration 0 is a short one, any other a long one.
    /// </summary>
    public static void ShowToast(string msg, int duration)
    {
        GuiCommonDlg.Instance.dlgTip.ShowMsg(msg, duration == 0 ? 2f : 3.5f);
    }

    /// <summary>
    /// Hands a package (a file or its address) to the device's installer. This machine has none:
    /// it logs what it was given.
    /// </summary>
    public static void installApk(string path)
    {
        LogModule.LogDebug("installApk {0}", path);
    }

    /// <summary>
    /// The charge of this machine's battery from 0 to 1; 1 when it runs on mains only.
    /// </summary>
    public static float GetBatteryQuantity()
    {
        const string strPowerSupply = "/sys/class/power_supply";
        if (Directory.Exists(strPowerSupply))
        {
            foreach (string strDir in Directory.GetDirectories(strPowerSupply, "BAT*"))
            {
                int nPercent;
                string strFile = Path.Combine(strDir, "capacity");
                if (File.Exists(strFile) && int.TryParse(File.ReadAllText(strFile).Trim(), out nPercent))
                {
                    return nPercent / 100f;
                }
            }
        }
        return 1f;
    }
}
