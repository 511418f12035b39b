using UnityEngine;
using UnityEngine.UI;

namespace AppLogic.MainScene.Common
{
    /// <summary>
    /// The tab bar at the bottom of the main windows: each tab shows its window.
    /// </summary>
    public class GuiMainBottomPanel : MonoBehaviour
    {
        public enum EnumButtomType
        {
            Info = 0,
            MyGame = 1,
        }

        const string strPrefab = "Prefab/GUI/AppMainScene/Common/MainBottomPanel.prefab";

        public Toggle tglInfo;

        public Toggle tglMyGame;

        /// <summary>
        /// Adds a tab bar to the bottom of a window.
        /// </summary>
        public static GuiMainBottomPanel AddBottom(RectTransform rtfParent)
        {
            GameObject prefab = ResManager.LoadAsset<GameObject>(strPrefab);
            if (prefab == null)
            {
                return null;
            }

            GameObject go = GameObject.Instantiate(prefab);
            go.transform.SetParent(rtfParent);
            return go.GetComponent<GuiMainBottomPanel>();
        }

        /// <summary>
        /// Marks the tab of the window that holds this bar.
        /// </summary>
        public void SelectButton(EnumButtomType type)
        {
            tglInfo.isOn = (type == EnumButtomType.Info);
            tglMyGame.isOn = (type == EnumButtomType.MyGame);
        }

        public void BtnInfoClick()
        {
            AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.InfoDlg);
        }

        public void BtnMyGameClick()
        {
            AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.GameChooseServerVersion);
        }
    }
}
