using System.Collections.Generic;

namespace AppLogic.MainScene.Novel
{
    /// <summary>
    /// The request kinds of the novel web service; NovelData.PostReceived handles each reply by it.
    /// </summary>
    public enum NovelPostType
    {
        UpdateNovelTitle,       // 1-1-1 titles
        UpdateNovelContent,     // 1-1-2 contents of one title
        CheckUpdatesInTitles,   // 1-1-3 changes since the contents were fetched
        UpdateNovelContext,     // 1-1-4 text of one chapter
    }

    public class NovelHelper
    {
        /// <summary>
        /// The key under which a request's table carries its NovelTitle.
        /// </summary>
        public const string TitleHashKey = "noveltitle";
    }

    /// <summary>
    /// One title of the catalogue; the server's fields and the device's own state of it.
    /// </summary>
    public class NovelTitle
    {
        public uint uNID;
        public string strName;
        public string strImgURL;
        public uint uNumberOfWords;
        public ushort usStat;
        public string strAuthor;
        public ushort usType;
        public uint uTime;
        public ushort usNew;

        public bool bHadDownLoad;
        public uint uContentsUpdateTime;
        public bool bCanDownLoad;
        public bool bShowChangeFlag;
        public long lLastOpenDate;
    }

    /// <summary>
    /// One episode of a title's contents with its chapters.
    /// </summary>
    public class NovelContent
    {
        public string strFile_name;
        public uint uFile;
        public List<NovelContentChapterListUnit> lists;
    }

    public class NovelContentChapterListUnit
    {
        public uint uEId;
        public string strName;
        public ushort usNew;
        public uint uChapter;
        public string strUrl;
    }

    /// <summary>
    /// Where the reader stands in a title, and when it was last opened.
    /// </summary>
    public class NovelProgressData
    {
        public uint uEpisode;
        public uint uChapter;
        public uint uProgress;
        public long lLastOpenDate;
    }

    /// <summary>
    /// The text of one chapter as the server sends it.
    /// </summary>
    public class ApplyNovelChangesResponseData
    {
        public string strTitle;
        public string strText;
        public uint uTime;
        public uint uNum;
        public ushort usType;
    }
}
