/*
 * Window that lists versions as buttons. Init adds the shared bottom panel once and starts
 * RefetchList. RefetchList shows a wait dialog, waits for the server config to load, fills the
 * version buttons and then closes the dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 这个是选择的大区
/// </summary>
public class ServerDialogStep1b : GUIBaseWindow
{
    public ChooseVersionButton[] buttonList;
    
    private AppLogic.MainScene.Common.GuiMainBottomPanel m_GuiMainBottomPanel;

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init(CppMsg.CppMsgStrInfo initInfo, bool bIsReturn)
    {
        RectTransform r = this.gameObject.GetComponent<RectTransform>();
        // The null check on the stored panel means repeated Init calls add the bottom panel only
        // once.
        if (r != null && m_GuiMainBottomPanel == null)
        {
            m_GuiMainBottomPanel = AppLogic.MainScene.Common.GuiMainBottomPanel.AddBottom(r);
            if (m_GuiMainBottomPanel != null)
            {
                m_GuiMainBottomPanel.SelectButton(AppLogic.MainScene.Common.GuiMainBottomPanel.EnumButtomType.MyGame);
            }
        }
        StartCoroutine(RefetchList());
    }

    public IEnumerator LoadData()
    {
        GameManager gm = Singleton<GameManager>.Instance;
        
        // Polls every 0.1 seconds, with no time limit, until the server config reports its data
        // loaded.
        while (!(gm.serverConfigXML.IsDataLoaded))
        {
            yield return new WaitForSeconds(0.1f);
        }
       
        if (gm != null)
        {
            List<VersionXmlData> versionList = gm.serverConfigXML.VersionData;
            if (versionList.Count > 0)
            {
                for (int i = 0; i < versionList.Count; i++)
                {
                    VersionScrollerData versionData = new VersionScrollerData()
                    {
                        id = versionList[i].versionID,
                        name = versionList[i].versionName
                    };
                    // Versions beyond the number of buttons are skipped. With 5 versions and 3
                    // buttons, only the first 3 versions are shown.
                    if (i < buttonList.Length)
                    {
                        buttonList[i].SetData(versionData);
                    }
                }
            }
        }
        yield return null;
    }

    IEnumerator RefetchList()
    {
        GameManager gm = Singleton<GameManager>.Instance;
        if (gm != null)
        {
            MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgWait.ShowMsg(20028, 20029, null, 20f, 1f);
            // Yielding on each started coroutine waits for it to finish. So the buttons are filled
            // only after loading, and the wait dialog closes last.
            yield return StartCoroutine(gm.serverConfigXML.LoadGameServerInfo());

            yield return StartCoroutine(LoadData());

            MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgWait.Close(false);
        }
    }

}
