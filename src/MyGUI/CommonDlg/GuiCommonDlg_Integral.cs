using UnityEngine;

namespace MyGUI.CommonDlg
{
    /// <summary>
    /// The points dialog of the common dialogs; windows under it hide their web pages while it is up.
    /// </summary>
    public class GuiCommonDlg_Integral : MonoBehaviour
    {
    }
}
