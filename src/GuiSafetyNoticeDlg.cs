using UnityEngine.UI;

/// <summary>
/// The notice list (EnumSubDlgAppCommon.SafetyNoticeDlg): a row of SafetyNoticeItem for each row
/// of AppManager.safetyNoticeData.
/// </summary>
public class GuiSafetyNoticeDlg : GUIBaseWindow
{
    public LoopVerticalScrollRect scrollRect;

    public override void Flush()
    {
        scrollRect.totalCount = Singleton<AppManager>.Instance.safetyNoticeData.RowCount;
        scrollRect.RefillCells();
    }
}
