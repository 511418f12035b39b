using System;
using System.Collections.Generic;

using UnityEngine;
using MyGUI.GUICtrl;

namespace AppLogic.Novel
{
    /// <summary>
    /// Row data for one episode in the collapsible list; its chapter entries are held in
    /// chapterInfos as sub-items of this row.
    /// </summary>
    public class NovelReadContentUIData : CtrlCollapsableCellItem.ItemData
    {
        public NovelReadContentUIData() { }
        /// <summary>
        /// 分集标题
        /// </summary>
        public string title;

        /// <summary>
        /// 记录动态分集文件是否已经从服务器下载（用于前台显示缓存更新过的情况）
        /// </summary>
        public bool isDownloaded = false;
        /// <summary>
        /// Episode id, carried alongside the title so a row can be matched back to the chapters
        /// that share the same uEpisode.
        /// </summary>
        public uint uEpisode;
        /// <summary>
        /// 章节列表
        /// </summary>
        public List<CtrlCollapsableCellItem.ISubItemData> chapterInfos;
    }

    /// <summary>
    /// 章节条目数据
    /// </summary>
    public class NovelReadChapterUIData : CtrlCollapsableCellItem.ISubItemData
    {
        /// <summary>
        /// 小说id
        /// </summary>
        public uint unNovelId;
        /// <summary>
        /// 分集类型
        /// </summary>
        public ushort usType;
        /// <summary>
        /// 分集id
        /// </summary>
        public uint uEpisode;
        /// <summary>
        /// 章节名称
        /// </summary>
        public string strName;
        /// <summary>
        /// 0-无更新 1-最新章节更新 2-历史章节补充
        /// </summary>
        public UInt16 usNew;
        /// <summary>
        /// 章节id
        /// </summary>
        public uint uChapter;
        /// <summary>
        /// 章节url
        /// </summary>
        public string strUrl;
        /// <summary>
        /// 是否当前章节
        /// </summary>
        public bool bIsCurrChapter;
    }
}
