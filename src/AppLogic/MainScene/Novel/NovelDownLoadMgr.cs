/*
 * Single persistent downloader that stores every chapter text of one novel at a time. DownLoad
 * records the novel and asks NovelRequestManager to check its contents. When NovelContentReceived
 * arrives for that novel, the chapters are totaled and the StartDownLoad coroutine walks them.
 * Chapters already on disk are counted, and each missing one is requested and awaited until
 * NovelTextRecive clears m_BIsDowingText. m_BIsDowning is the shared stop flag the coroutine
 * checks after each wait. DownLoadFinish clears the flags, updates the novel's title flags, writes
 * title data and broadcasts NovelDownloadFinish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AppLogic.MainScene.Novel
{
    class NovelDownLoadMgr : MonoBehaviour
    {
        /// <summary>
        /// Filled lazily by GetInstance.
        /// </summary>
        static NovelDownLoadMgr     m_Instance = null;
        /// <summary>
        /// Set by DownLoad; cleared by DownLoadFinish or when the content list is missing. It
        /// blocks new downloads and tells the coroutine to stop.
        /// </summary>
        private bool                m_BIsDowning = false;
        private NovelTitle          m_NovelInfo = null;
        private List<NovelContent>  m_ContentList = null;
        private int                 m_nTotalCount = 0;
        /// <summary>
        /// Counts chapters found on disk plus chapters fetched successfully in this run; it is
        /// compared with m_nTotalCount when the run finishes.
        /// </summary>
        private int                 m_nHadDownLoad = 0;

        /// <summary>
        /// Per-chapter wait state: set before each text request and cleared by
        /// NovelTextReceiveHandler, or by DownLoadFinish.
        /// </summary>
        private float               m_FTextDownBeginTime = 0.0f;
        private bool                m_BIsDowingText = false;
        private bool                m_BTextDownLoadResult = false;
        public bool IsDowning()
        {
            return m_BIsDowning;
        }

        /// <summary>
        /// 判断是不是所有的分集都下载完了
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="usType"></param>
        /// <returns></returns>
        public bool IsAllFileDownLoad(uint uId, ushort usType)
        {
            // Checks disk only. It returns false when there is no content list or any chapter file
            // is missing, and true when every file exists or the lists are empty.
            List<NovelContent> lsContent = Singleton<AppManager>.Instance.novelData.GetContentsByNIDandType(uId, usType);
            if (lsContent == null)
                return false;

            foreach (NovelContent content in lsContent)
            {
                if (content != null && content.lists != null)
                {
                    foreach (NovelContentChapterListUnit data in content.lists)
                    {
                        string strpath = Singleton<AppManager>.Instance.novelData.GetNovelTextUrl(uId, usType, data.strUrl);
                        if (!FileUtils.IsFileExist(strpath))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        public bool IsDowning(uint uId, ushort usType)
        {
            // True only for the novel the active run is fetching.
            if(m_BIsDowning && m_NovelInfo != null && m_NovelInfo.uNID == uId && m_NovelInfo.usType == usType)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取下载进度，0至1之间
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="usType"></param>
        /// <returns></returns>
        public float GetDoingPercent(uint uId, ushort usType)
        {
            if(m_NovelInfo != null && m_nTotalCount != 0 && m_NovelInfo.uNID == uId && m_NovelInfo.usType == usType)
            {
                // For example, 30 of 120 chapters gives 0.25. DownLoadFinish leaves the counts and
                // m_NovelInfo unchanged, so the last fraction keeps being reported until the next
                // DownLoad resets it.
                return m_nHadDownLoad * 1.0f / m_nTotalCount;
            }
            return 0.0f;
        }
        public void StopDownLoad(uint uId, ushort usType)
        {
            // Clearing the flags makes the coroutine exit at its next check. The finishing work
            // and broadcast apply to the novel stored in m_NovelInfo.
            DownLoadFinish(uId,usType);
        }
        public static NovelDownLoadMgr GetInstance()
        {
            if (null == m_Instance)
            {
                // Reuses a component already in the scene before creating one; a created object
                // survives scene loads.
                m_Instance = FindObjectOfType(typeof(NovelDownLoadMgr)) as NovelDownLoadMgr;
                if (null == m_Instance)
                {
                    GameObject go = new GameObject("NovelDownLoadMgr");
                    DontDestroyOnLoad(go);
                    m_Instance = go.AddComponent<NovelDownLoadMgr>();
                }
            }
            return m_Instance;
        }

        public bool DownLoad(NovelTitle novelInfo)
        {
            // Refuses rather than queues while a run is active.
            if (novelInfo == null || m_BIsDowning)
                return false;

            m_nTotalCount = 0;
            m_nHadDownLoad = 0;
            m_BIsDowning = true;
            m_NovelInfo = novelInfo;
            // The chapter walk starts only when NovelContentReceiveHandler sees the contents for
            // this novel.
            NovelRequestManager.GetInstance().CheckContentsUpdate(m_NovelInfo);
            return true;
        }
        public NovelDownLoadMgr()
        {
            // Each handler filters incoming messages by the stored id and type, so results for
            // other novels are ignored.
            MessageHelper.AddListener<bool, uint, ushort>(MessageName.NovelContentReceived, NovelContentReceiveHandler);
            MessageHelper.AddListener<bool, uint, ushort>(MessageName.NovelTextRecive, NovelTextReceiveHandler);
        }

        /// <summary>
        /// bSuccess is not read here; the run proceeds with whatever content data novelData holds.
        /// </summary>
        private void NovelContentReceiveHandler(bool bSuccess, uint uid, ushort usType)
        {
            if (m_NovelInfo == null)
                return;
            //和当前存储的小说相同，则开始下载章节
            if (m_NovelInfo.uNID == uid && m_NovelInfo.usType == usType)
            {
                if (m_BIsDowning)
                {
                    m_ContentList = Singleton<AppManager>.Get().novelData.GetContentsByNIDandType(m_NovelInfo.uNID, m_NovelInfo.usType);
                    if (m_ContentList == null)
                    {
                        // Ends the run without DownLoadFinish, so no finish message is broadcast.
                        m_BIsDowning = false;
                        return;
                    }
                    m_nTotalCount = 0;
                    foreach (NovelContent content in m_ContentList)
                    {
                        if (content != null && content.lists != null)
                        {
                            m_nTotalCount += content.lists.Count;
                        }
                    }
                    m_nHadDownLoad = 0;
                    StartCoroutine(StartDownLoad(uid, usType));
                }
                else
                {
                    // Contents that arrive after the run stopped do not restart it.
                    m_BIsDowning = false;
                }
            }
        }

        private void NovelTextReceiveHandler(bool bSuccess, uint uid, ushort usType)
        {
            if (m_NovelInfo == null)
                return;
            //和当前存储的小说相同，则记录章节下载结果
            if (m_NovelInfo.uNID == uid && m_NovelInfo.usType == usType)
            {
                m_BIsDowingText = false;
                m_BTextDownLoadResult = bSuccess;
            }
        }

        private IEnumerator StartDownLoad(uint uid, ushort usType)
        {
            // Tracks a streak of chapters already on disk. After 100 in a row it yields one frame
            // per further present file until a missing file resets the streak. For example, with
            // 250 present files in a row it yields at the 100th and then at each of the remaining
            // 150.
            bool bContinue = false;
            int  nCount = 0;
            foreach(NovelContent content in m_ContentList)
            {                
                if (content != null && content.lists != null)
                {
                    foreach (NovelContentChapterListUnit data in content.lists)
                    {
                        string strpath = Singleton<AppManager>.Instance.novelData.GetNovelTextUrl(m_NovelInfo.uNID, m_NovelInfo.usType, data.strUrl);
                        if (FileUtils.IsFileExist(strpath))
                        {
                            m_nHadDownLoad++;
                            if (!bContinue)
                            {
                                bContinue = true;
                                nCount = 1;
                            }
                            else
                                nCount++;
                            if (nCount >= 100)
                            {
                                yield return new WaitForEndOfFrame();
                                if (!m_BIsDowning)
                                {
                                    yield break;
                                }
                            }
                            continue;
                        }
                        bContinue = false;
                        m_FTextDownBeginTime = Time.time;
                        m_BIsDowingText = true;
                        // The chapter is identified by the content's uFile and the list entry's
                        // uChapter.
                        NovelRequestManager.GetInstance().RequestNovelTextData(m_NovelInfo, content.uFile, data.uChapter);
                        while (m_BIsDowingText)
                        {
                            if (!m_BIsDowning)
                            {
                                yield break;
                            }
                            //超过10秒还未下载完成时，取消下载
                            if (Time.time - m_FTextDownBeginTime > 10.0f)
                            {
                                DownLoadFinish(uid, usType);
                                yield break;
                            }
                            yield return new WaitForEndOfFrame();
                        }
                        // StopDownLoad clears both flags, which also ends the wait above.
                        if (!m_BIsDowning)
                        {
                            yield break;
                        }
                        // A failed chapter is not counted, so the run cannot reach the full total
                        // and the novel stays downloadable.
                        if (m_BTextDownLoadResult)
                        {
                            m_nHadDownLoad++;
                        }
                    }                    
                }
            }
            // Reached after every chapter has been checked or attempted.
            DownLoadFinish(uid, usType);
        }

        /// <summary>
        /// 下载完成
        /// </summary>
        /// <param name="uid">小说ID</param>
        /// <param name="usType">小说类型</param>
        private void DownLoadFinish(uint uid, ushort usType)
        {
            m_BIsDowingText = false;
            m_BIsDowning = false;
            // Any chapter present or fetched marks the novel as downloaded.
            if (m_nHadDownLoad > 0)
            {
                m_NovelInfo.bHadDownLoad = true;
            }
            // For example, 120 of 120 chapters marks the novel as no longer downloadable.
            if (m_nTotalCount != 0 && m_nHadDownLoad >= m_nTotalCount)
            {
                m_NovelInfo.bCanDownLoad = false;
            }
            // Persists the changed title flags before listeners are notified.
            Singleton<AppManager>.Instance.novelData.WriteTitleDataToFile();
            MessageHelper.Broadcast(MessageName.NovelDownloadFinish, m_NovelInfo.uNID, m_NovelInfo.usType);
        }
    }
}
