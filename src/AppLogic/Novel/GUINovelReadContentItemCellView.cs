/*
 * Displays one chapter row in a collapsible list. SetData stores the chapter data and the click
 * callback, then writes a shortened chapter name with an optional new-chapter tip and shows the
 * downloaded label when FileUtils.IsFileExist accepts the chapter's text path. OnClickedHandler
 * hands the stored chapter to that callback, so SetData must run before clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using MyGUI.GUICtrl;


namespace AppLogic.Novel
{
    public class GUINovelReadContentItemCellView : CtrlCollapsableCellItem.SubItemView
    {
        CtrlCollapsableCellItem.OnItemClickDele m_OnClicked;

        public RectTransform rtfPanel = null;
        public Text txtChapterName = null;
        public Text txtDownloadStatue = null;

        NovelReadChapterUIData m_ChapterInfo;

        public override void SetData(CtrlCollapsableCellItem.ISubItemData itemData, CtrlCollapsableCellItem.OnItemClickDele onClicked)
        {
            // A null or differently typed itemData leaves m_ChapterInfo null, so the text is not
            // updated but clicks still pass null.
            m_ChapterInfo = itemData as NovelReadChapterUIData;

            m_OnClicked = onClicked;

            if(txtChapterName != null && txtDownloadStatue != null && m_ChapterInfo != null)
            {
                // 新字符串
                string strNewTip = "";
                // New chapters reserve three characters for the tip.
                int iWordCount = 17;
                if(m_ChapterInfo.usNew == (int)AppLogic.MainScene.Novel.NovelData.ChapterStatus.IsNew)
                {
                    strNewTip = ND.GET_STR(ECommonStringType.NovelNew);
                    iWordCount -= 3;
                }

                // 章节名称
                string strName = null;
                if(m_ChapterInfo.strName.Length > iWordCount)
                {
                    // A new 20-character name is cut to 13 characters plus "..", 15 in total;
                    // without the tip it is cut to 16 plus "..".
                    strName = m_ChapterInfo.strName.Substring(0, iWordCount - 1) + "..";
                } else
                {
                    strName = m_ChapterInfo.strName;
                }

                if (m_ChapterInfo.bIsCurrChapter)
                {
                    txtChapterName.text = string.Format(ND.GET_STR(ECommonStringType.NovelReadInChapterNameFormat), strName, strNewTip);
                } else
                {
                    // Chapters other than the current one also get the font colour string as the
                    // first format argument.
                    txtChapterName.text = string.Format(ND.GET_STR(ECommonStringType.NovelReadChapterNameFormat), Singleton<AppLogic.MainScene.Novel.NovelSettingMgr>.Instance.GetFontColorStr(), strName, strNewTip);
                }

                // 已下载
                string strUrl = Singleton<AppManager>.Instance.novelData.GetNovelTextUrl(m_ChapterInfo.unNovelId, m_ChapterInfo.usType, m_ChapterInfo.strUrl);
                    
                txtDownloadStatue.gameObject.SetActive(FileUtils.IsFileExist(strUrl));
            }
        }

        public float GetItemHeight()
        {
            if(rtfPanel != null)
            {
                return rtfPanel.sizeDelta.y;
            }

            // Without a panel the row reports zero height.
            return 0;
        }

        public void OnClickedHandler()
        {
            if(m_OnClicked != null)
            {
                m_OnClicked(m_ChapterInfo);
            }
        }
    }
}
