using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CppMsg;
using EnhancedUI.EnhancedScroller;
using MyGUI.GUICtrl;
using AppLogic.MainScene.Novel;

namespace AppLogic.Novel
{
    /// <summary>
    /// The reader (EnumSubDlg.NovelReaderDlg): the text of the book's current chapter and the chapter
    /// list, one collapsible row per episode; a tapped chapter is shown and saved as the progress.
    /// </summary>
    public class GUINovelReaderDlg : GUIBaseWindow, IEnhancedScrollerDelegate
    {
        const string strEpisodePrefab = "Prefab/GUI/Novel/NovelReadEpisode.prefab";
        const string strChapterPrefab = "Prefab/GUI/Novel/NovelReadChapter.prefab";

        public Image imgBgPanel;
        public Text txtChapterTitle;
        public Text txtContent;
        public EnhancedScroller scroller;

        CtrlCollapsableCellView m_EpisodePrefab;
        GUINovelReadContentItemCellView m_ChapterPrefab;
        GuiNovelSettingDlg m_SettingDlg;

        NovelTitle m_NovelTitle;
        NovelProgressData m_Progress;
        NovelReadChapterUIData m_CurrChapter;
        List<NovelReadContentUIData> m_Episodes = new List<NovelReadContentUIData>();

        void Awake()
        {
            m_EpisodePrefab = ResManager.LoadAsset<GameObject>(strEpisodePrefab).GetComponent<CtrlCollapsableCellView>();
            m_ChapterPrefab = ResManager.LoadAsset<GameObject>(strChapterPrefab).GetComponent<GUINovelReadContentItemCellView>();
            MessageHelper.AddListener<bool, uint, ushort>(MessageName.NovelContentReceived, NovelContentReceiveHandler);
            MessageHelper.AddListener<bool, uint, ushort>(MessageName.NovelTextRecive, NovelTextReceiveHandler);
            MessageHelper.AddListener<NovelSettingMgr.SettingType>(MessageName.NovelSettingChange, SettingChange);
            scroller.Delegate = this;
        }

        void OnDestroy()
        {
            MessageHelper.RemoveListener<bool, uint, ushort>(MessageName.NovelContentReceived, NovelContentReceiveHandler);
            MessageHelper.RemoveListener<bool, uint, ushort>(MessageName.NovelTextRecive, NovelTextReceiveHandler);
            MessageHelper.RemoveListener<NovelSettingMgr.SettingType>(MessageName.NovelSettingChange, SettingChange);
        }

        /// <summary>
        /// The book comes as "id,type"; without its contents they are asked for first.
        /// </summary>
        public override void Init(CppMsgStrInfo initInfo, bool bIsReturn)
        {
            // infos[0] must contain a comma, or arrStr[1] throws. A part that fails to parse
            // becomes 0.
            string[] arrStr = initInfo.infos[0].Split(',');
            uint uNID = 0;
            ushort usType = 0;
            uint.TryParse(arrStr[0], out uNID);
            ushort.TryParse(arrStr[1], out usType);
            m_NovelTitle = AppManager.Get().novelData.GetNovelTitle(uNID, usType);
            m_Progress = AppManager.Get().novelData.LoadProgressData(uNID, usType);
            // Clears the last book's state so its list and text are never shown for this one.
            m_Episodes.Clear();
            m_CurrChapter = null;
            txtChapterTitle.text = string.Empty;
            txtContent.text = string.Empty;

            Singleton<NovelSettingMgr>.Instance.LoadFromFile();
            SettingChange(NovelSettingMgr.SettingType.All);
            // With no contents yet they are requested. NovelContentReceiveHandler calls ShowBook
            // once they arrive.
            if (AppManager.Get().novelData.GetContentsByNIDandType(uNID, usType) == null)
            {
                NovelRequestManager.GetInstance().PostContentRequest(m_NovelTitle);
            }
            else
            {
                ShowBook();
            }
        }

        /// <summary>
        /// Restores the brightness the novel panel stored before opening the reader.
        /// </summary>
        public override void Leave()
        {
            try
            {
                UnityBrightnessController.GetInstance().Restore();
            }
            catch (Exception ex)
            {
                LogModule.LogDebug("Restore brightness " + ex.ToString());
            }
        }

        public void BtnSettingClick()
        {
            if (m_SettingDlg == null)
            {
                m_SettingDlg = GuiNovelSettingDlg.AddDlg(transform);
            }
            else
            {
                m_SettingDlg.gameObject.SetActive(true);
            }
        }

        // The saved chapter, else the first one.
        private void ShowBook()
        {
            // Without saved progress the reader starts at the first chapter of the first episode.
            // Empty contents leave the default progress.
            if (m_Progress == null)
            {
                List<NovelContent> contents = AppManager.Get().novelData.GetContentsByNIDandType(m_NovelTitle.uNID, m_NovelTitle.usType);
                m_Progress = new NovelProgressData();
                if (contents.Count > 0 && contents[0].lists != null && contents[0].lists.Count > 0)
                {
                    m_Progress.uEpisode = contents[0].uFile;
                    m_Progress.uChapter = contents[0].lists[0].uChapter;
                }
            }
            ShowChapter();
        }

        // Shows the chapter of m_Progress and saves it; a chapter not downloaded is asked for.
        private void ShowChapter()
        {
            NovelData novelData = AppManager.Get().novelData;
            // Saved on every show, so reopening the book resumes at this chapter.
            novelData.SaveProgressData(m_NovelTitle.uNID, m_NovelTitle.usType, m_Progress);
            // BuildContents sets m_CurrChapter, which the text lookup below needs.
            BuildContents();
            scroller.ReloadData();

            txtChapterTitle.text = novelData.GetNovelChapterTitle(m_NovelTitle.uNID, m_NovelTitle.usType, m_Progress.uEpisode, m_Progress.uChapter);
            txtContent.text = string.Empty;
            // Stays null when the progress names no listed chapter. The title is still set and the
            // text stays empty.
            if (m_CurrChapter != null)
            {
                if (FileUtils.IsFileExist(novelData.GetNovelTextUrl(m_NovelTitle.uNID, m_NovelTitle.usType, m_CurrChapter.strUrl)))
                {
                    txtContent.text = novelData.LoadLocalContentText(m_NovelTitle.uNID, m_NovelTitle.usType, m_CurrChapter.strUrl);
                }
                else
                {
                    // The text is filled in by NovelTextReceiveHandler when the download succeeds.
                    NovelRequestManager.GetInstance().RequestNovelTextData(m_NovelTitle, m_Progress.uEpisode, m_Progress.uChapter);
                }
            }
        }

        // One row per episode, only the current chapter's episode opened.
        private void BuildContents()
        {
            m_Episodes.Clear();
            m_CurrChapter = null;
            List<NovelContent> contents = AppManager.Get().novelData.GetContentsByNIDandType(m_NovelTitle.uNID, m_NovelTitle.usType);
            foreach (NovelContent content in contents)
            {
                NovelReadContentUIData episode = new NovelReadContentUIData();
                episode.title = content.strFile_name;
                episode.strCollapseBtnTitle = content.strFile_name;
                episode.uEpisode = content.uFile;
                episode.chapterInfos = new List<CtrlCollapsableCellItem.ISubItemData>();
                // A null chapter list counts as empty.
                foreach (NovelContentChapterListUnit unit in content.lists ?? new List<NovelContentChapterListUnit>())
                {
                    NovelReadChapterUIData chapter = new NovelReadChapterUIData();
                    chapter.unNovelId = m_NovelTitle.uNID;
                    chapter.usType = m_NovelTitle.usType;
                    chapter.uEpisode = content.uFile;
                    chapter.strName = unit.strName;
                    chapter.usNew = unit.usNew;
                    chapter.uChapter = unit.uChapter;
                    chapter.strUrl = unit.strUrl;
                    chapter.bIsCurrChapter = content.uFile == m_Progress.uEpisode && unit.uChapter == m_Progress.uChapter;
                    if (chapter.bIsCurrChapter)
                    {
                        m_CurrChapter = chapter;
                    }
                    episode.chapterInfos.Add(chapter);
                }
                episode.isCollapse = content.uFile != m_Progress.uEpisode;
                // Header height, plus one row per chapter when open. Example: header 60, rows 40
                // and 5 chapters give 260.
                episode.fItemHeight = m_EpisodePrefab.GetHeightWhenCollapse() + (episode.isCollapse ? 0 : m_ChapterPrefab.GetItemHeight() * episode.chapterInfos.Count);
                m_Episodes.Add(episode);
            }
        }

        private void OnChapterClick(CtrlCollapsableCellItem.ISubItemData subItemInfo)
        {
            NovelReadChapterUIData chapter = subItemInfo as NovelReadChapterUIData;
            m_Progress.uEpisode = chapter.uEpisode;
            m_Progress.uChapter = chapter.uChapter;
            // A newly chosen chapter starts from the beginning.
            m_Progress.uProgress = 0;
            ShowChapter();
        }

        private bool IsShownBook(uint uNID, ushort usType)
        {
            // Replies for another book, or while the reader is hidden, are ignored.
            return gameObject.activeSelf && m_NovelTitle != null && m_NovelTitle.uNID == uNID && m_NovelTitle.usType == usType;
        }

        private void NovelContentReceiveHandler(bool bSuccess, uint uNID, ushort usType)
        {
            if (bSuccess && IsShownBook(uNID, usType))
            {
                ShowBook();
            }
        }

        // A chapter's text arrived: the current one is read again from its file.
        private void NovelTextReceiveHandler(bool bSuccess, uint uNID, ushort usType)
        {
            if (bSuccess && IsShownBook(uNID, usType) && m_CurrChapter != null)
            {
                txtContent.text = AppManager.Get().novelData.LoadLocalContentText(uNID, usType, m_CurrChapter.strUrl);
                scroller.ReloadData();
            }
        }

        /// <summary>
        /// The theme, font colour and size of NovelSettingMgr on the text and the chapter list.
        /// </summary>
        public void SettingChange(NovelSettingMgr.SettingType settingType)
        {
            NovelSettingMgr setting = Singleton<NovelSettingMgr>.Instance;
            imgBgPanel.color = setting.ThemeColor;
            txtChapterTitle.color = setting.FontColor;
            txtContent.color = setting.FontColor;
            txtContent.fontSize = setting.FontSize;
            // Reloaded so the chapter cells pick up the new font colour.
            scroller.ReloadData();
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return m_Episodes.Count;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return m_Episodes[dataIndex].fItemHeight;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Cells are recycled from the scroller's pool for the episode prefab.
            CtrlCollapsableCellView cellView = scroller.GetCellView(m_EpisodePrefab) as CtrlCollapsableCellView;
            NovelReadContentUIData episode = m_Episodes[dataIndex];
            cellView.SetData(scroller, episode, Singleton<NovelSettingMgr>.Instance.FontColor, episode.chapterInfos, m_ChapterPrefab, OnChapterClick);
            return cellView;
        }
    }
}
