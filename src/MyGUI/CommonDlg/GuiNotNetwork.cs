using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.CommonDlg
{
    /// <summary>
    /// The notice that the device has no network; its button closes it.
    /// </summary>
    public class GuiNotNetwork : MonoBehaviour
    {
        public Text txtMsg;

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void BtnCloseClick()
        {
            gameObject.SetActive(false);
        }
    }
}
