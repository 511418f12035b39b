/*
 * Holds login-history records in memory and as one XML file per account, stored at
 * PahtUtils.PersistentDataPath() plus the box account plus the account name. Two tracks share that
 * file. The current-account track (LoadFile, AddRecord, SortList, SaveFile) uses LogList and two
 * uint last-log times. The per-account track (LoadFileByPassportName, SetData,
 * SaveFileByPassportName) uses LoginRecordDic and two dictionaries of last-log times. A server
 * reply enters SetData, which appends the page, updates last-log times and clears waiting flags,
 * then sorts, trims, saves and broadcasts. Last-log times are raised per channel as records arrive
 * and are saved beside the records.
 */
using System;
using System.Collections.Generic;
using XMLParse;
using System.IO;
using Base;
using CppInterface;
using Message;

namespace AppLogic.MainScene.ConnectionLog
{
    /// <summary>
    /// One login record, held in memory and written as one record element of the XML file.
    /// </summary>
    public class LoginRecordLog
    {
        public string ip;
        public string serverName;
        public int loginDevice; // 0:PC; 1:Mobile
        /// <summary>
        /// Sort key for both sort methods and the source of the last-log times; written to the file
        /// as decimal text.
        /// </summary>
        public uint loginTimestamp;
        public string location;
        /// <summary>
        /// Not written to the file; both loaders set it from the account name they were called
        /// with.
        /// </summary>
        public string passportName;
        public string deviceModel;
        /// <summary>
        /// Compared with LOG_CHANNEL_GAME and LOG_CHANNEL_WEB. A record with any other value is
        /// still kept and saved, but it moves no last-log time.
        /// </summary>
        public int logChannel;
    }

    /// <summary>
    /// Keeps login records newest first, both for a single current account (LogList) and per
    /// account (LoginRecordDic), and caches each account in its own XML file under the box account
    /// folder.
    /// </summary>
    public class LoginRecordData
    {
        /// <summary>
        /// These names are shared by the writers and the loaders, so renaming one stops existing
        /// files from loading that field. The root name is matched case-insensitively on load.
        /// </summary>
        private const string rootTag = "root";
        private const string recordTag = "record";
        private const string ipTag = "ip";
        private const string serverTag = "server";
        private const string deviceTag = "device";
        private const string timestampTag = "timestamp";
        private const string locationTag = "location";
        private const string deviceModelTag = "model";
        private const string logchannelTag = "logchannel";
        /// <summary>
        /// The two last-log tags are children of the root, next to the record elements, not inside
        /// a record.
        /// </summary>
        private const string gameLastLogTimeTag = "gamelastlogtime";
        private const string webLastLogTimeTag = "weblastlogtime";

        /// <summary>
        /// The public field and the LogList property return the same list object, so a change made
        /// through either is seen through the other.
        /// </summary>
        public List<LoginRecordLog> m_LogList = new List<LoginRecordLog>();
        public List<LoginRecordLog> LogList
        {
            get { return m_LogList; }
        }

        // key:passportName, value:List<LoginRecordLog>
        public Dictionary<string, List<LoginRecordLog>> LoginRecordDic = new Dictionary<string, List<LoginRecordLog>>();

        /// <summary>
        /// Waiting flags per account and channel; a missing key reads as false. Both dictionaries
        /// are written together with the same value everywhere, so they always agree for a key.
        /// </summary>
        private Dictionary<string, bool> bIsReceivingMessageGameChannelDic = new Dictionary<string, bool>();
        private Dictionary<string, bool> bIsReceivingMessageWebChannelDic = new Dictionary<string, bool>();

        /// <summary>
        /// Upper bound on records kept and saved per account; the file comments say 20 but this
        /// field decides.
        /// </summary>
        public int iMaxRecordCount = 20;
        /// <summary>
        /// Set only by LoadFile; AddRecord drops any record whose passportName differs from it.
        /// </summary>
        private string m_StrCurrentPassport = string.Empty;
        public string CurrentPassport
        {
            get { return m_StrCurrentPassport; }
        }

        // 记录lastLogtime，用于翻页查询
        private uint uGameLastLogTime = 0;
        /// <summary>
        /// Current-account last-log times: reset by LoadFile, raised by AddRecord, read by
        /// GetLastLogTime and written by SaveFile. They are separate from the per-account
        /// dictionaries below.
        /// </summary>
        private uint uWebLastLogTime = 0;

        // 记录lastLogtime，用于翻页查询
        private Dictionary<string, uint> uGameLastLogTimeDic = new Dictionary<string, uint>();
        /// <summary>
        /// Filled by UpdateLastLogTimeByPassportName, which only raises a value.
        /// LoadFileByPassportName overwrites the value from the file, even when the file's value is
        /// smaller.
        /// </summary>
        private Dictionary<string, uint> uWebLastLogTimeDic = new Dictionary<string, uint>();

        /// <summary>
        /// Full path is this folder, then box account, "/", account name, "/", and _strFileName.
        /// For example, box "B" and account "p" give &lt;base&gt;/B/p/LoginRecord.xml, for both
        /// tracks.
        /// </summary>
        string _strFilePath = PahtUtils.PersistentDataPath() + "/";
        string _strFileName = @"LoginRecord.xml";

        public LoginRecordData() { }

        /// <summary>
        /// 是否正在收返回拉取登录日志的消息。收到返回消息为false。
        /// </summary>
        /// <param name="passportName"></param>
        /// <returns></returns>
        public bool GetIsReceivingMessageByName(string passportName)
        {
            // TryGetValue leaves false for an unknown account. If the game flag is false, the web
            // flag decides: game false and web true returns true. If both flags are false, or the
            // account is unknown, the result is false.
            bool bReceivingGame = false;
            bool bReceivingWeb = false;

            bIsReceivingMessageGameChannelDic.TryGetValue(passportName, out bReceivingGame);
            bIsReceivingMessageWebChannelDic.TryGetValue(passportName, out bReceivingWeb);

            if (bReceivingGame == false)
            {
                return bReceivingWeb;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Both channels get the same value, so marking one query as waiting marks the account
        /// waiting on both.
        /// </summary>
        public void SetIsReceivingMessageByName(string passportName, bool bReceiving)
        {
            bIsReceivingMessageGameChannelDic[passportName] = bReceiving;
            bIsReceivingMessageWebChannelDic[passportName] = bReceiving;
        }

        /// <summary>
        /// Reloads LogList and the single-account last-log times for this account; an empty name
        /// leaves the list untouched but the times already reset to 0.
        /// </summary>
        public void LoadFile(string strPassportName)
        {
            // The account and the times are set before the empty check. Even a call that returns
            // early changes CurrentPassport and zeroes both times.
            m_StrCurrentPassport = strPassportName;
            uGameLastLogTime = 0;
            uWebLastLogTime = 0;
            if (string.IsNullOrEmpty(m_StrCurrentPassport))
            {
                return;
            }
            // Read on every call, so the folder follows whichever box account is current at the
            // time of loading.
            string boxName = CppInfoGetter.GetCurrBoxAccount();

            if (m_LogList != null)
            {
                m_LogList.Clear();//防止 访问到其他passport 的列表
            }

            string tempPath = _strFilePath + boxName + "/" + m_StrCurrentPassport;
            FileUtils.CheckTargetDirectory(tempPath);
            string strFileName = tempPath + "/" + _strFileName;
            if (FileUtils.IsFileExist(strFileName))//从XML中加载log，以免退出重登导致log全无。
            {
                // FileShare.Read lets other readers open the file while it is held here.
                FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                StreamReader reader = new StreamReader(fs);

                System.Text.StringBuilder info = new System.Text.StringBuilder();
                // A malformed timestamp or device value in the file throws from Convert, while a
                // bad channel or last-log time falls back to 0.
                int curCharCode = reader.Read();
                // Reads one char at a time until Read returns -1 at end of stream, so the whole
                // file is in memory before parsing.
                while (curCharCode != -1)
                {
                    info.Append(Convert.ToChar(curCharCode));
                    curCharCode = reader.Read();
                }
                string strXMLLog = info.ToString();

                XMLTag rootTemp = XML.parseAsXML(strXMLLog); // 获得XMLTag结构
                // If the root name does not match, nothing is loaded: LogList stays cleared and
                // both times stay 0.
                if (string.Equals(rootTemp.name, rootTag, System.StringComparison.OrdinalIgnoreCase))// 确定找到根节点
                {
                    List<XMLTag> data = new List<XMLTag>();
                    data = rootTemp.allInside(recordTag);//所有log
                    // Records are appended in file order. SaveFile writes LogList in its current
                    // order, so a file saved after SortList loads newest first without another
                    // sort.
                    if (data.Count > 0)
                    {
                        for (int i = 0; i < data.Count; i++)
                        {
                            LoginRecordLog log = new LoginRecordLog();
                            XMLTag ipTemp = data[i].inside(ipTag);
                            if (ipTemp != null)
                            {
                                log.ip = ipTemp.content;
                            }
                            XMLTag serverTemp = data[i].inside(serverTag);
                            if (serverTemp != null)
                            {
                                log.serverName = serverTemp.content;
                            }
                            XMLTag timestampTemp = data[i].inside(timestampTag);
                            if (timestampTemp != null)
                            {
                                // A missing element leaves the field at its default: 0 for
                                // numbers, null for strings.
                                log.loginTimestamp = System.Convert.ToUInt32(timestampTemp.content);
                            }
                            XMLTag deviceTemp = data[i].inside(deviceTag);
                            if (deviceTemp != null)
                            {
                                log.loginDevice = System.Convert.ToInt32(deviceTemp.content);
                            }
                            XMLTag locationTemp = data[i].inside(locationTag);
                            if (locationTemp != null)
                            {
                                log.location = locationTemp.content;
                            }
                            XMLTag deviceModelTemp = data[i].inside(deviceModelTag);
                            if (deviceModelTemp != null)
                            {
                                log.deviceModel = deviceModelTemp.content;
                            }
                            XMLTag logchannelTemp = data[i].inside(logchannelTag);
                            if (logchannelTemp != null)
                            {
                                if (!int.TryParse(logchannelTemp.content, out log.logChannel))
                                {
                                    log.logChannel = 0;
                                }
                            }

                            // Restores the account name, which the file does not contain, so
                            // AddRecord and the dictionaries can match this record to its account.
                            log.passportName = m_StrCurrentPassport;
                            LogList.Add(log);// 将log加入到上方可滚动部分
                        }
                    }

                    // A missing tag keeps the 0 set at the start of LoadFile.
                    XMLTag gltlTemp = rootTemp.inside(gameLastLogTimeTag);
                    if (gltlTemp != null)
                    {
                        if (!uint.TryParse(gltlTemp.content, out uGameLastLogTime))
                        {
                            uGameLastLogTime = 0;
                        }
                    }
                    XMLTag wltlTemp = rootTemp.inside(webLastLogTimeTag);
                    if (wltlTemp != null)
                    {
                        if (!uint.TryParse(wltlTemp.content, out uWebLastLogTime))
                        {
                            uWebLastLogTime = 0;
                        }
                    }
                }

                // The streams are closed only on the normal path; an exception above leaves them
                // open.
                reader.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Writes LogList and the current-account times into the file of the account named here,
        /// without checking it against CurrentPassport. Callers must pass the account that LogList
        /// was loaded for.
        /// </summary>
        public void SaveFile(string passportName)
        {
            if (string.IsNullOrEmpty(passportName))
            {
                return;
            }
            string boxName = CppInfoGetter.GetCurrBoxAccount();

            string tempPath = _strFilePath + boxName + "/" + passportName;
            FileUtils.CheckTargetDirectory(tempPath);
            string strFileName = tempPath + "/" + _strFileName;

            // Trimming keeps the front of the list, so the list must already be newest first or
            // the newest entries are lost.
            CutOutRange();//确保只存 <= 20 的 log

            XMLTag root = new XMLTag(rootTag);//创建root

            // Each record becomes a record element with seven children. passportName is left out,
            // and the loaders restore it.
            if (LogList != null)
            {
                for (int i = 0; i < LogList.Count; i++)//将log添加到root中
                {
                    LoginRecordLog log = LogList[i];
                    XMLTag singleLog = new XMLTag(recordTag);
                    root.insert(singleLog);
                    XMLTag ipTagT = new XMLTag(ipTag, log.ip);
                    singleLog.insert(ipTagT);
                    XMLTag serverTagT = new XMLTag(serverTag, log.serverName);
                    singleLog.insert(serverTagT);
                    XMLTag timestampTagT = new XMLTag(timestampTag, log.loginTimestamp.ToString());
                    singleLog.insert(timestampTagT);
                    XMLTag deviceTagT = new XMLTag(deviceTag, log.loginDevice.ToString());
                    singleLog.insert(deviceTagT);
                    XMLTag locationTagT = new XMLTag(locationTag, log.location);
                    singleLog.insert(locationTagT);
                    XMLTag deviceModelTagT = new XMLTag(deviceModelTag, log.deviceModel);
                    singleLog.insert(deviceModelTagT);
                    XMLTag logchannelTagT = new XMLTag(logchannelTag, log.logChannel.ToString());
                    singleLog.insert(logchannelTagT);
                }

                // The current-account times are written, not the per-account dictionary values
                // that SaveFileByPassportName uses for the same file.
                XMLTag gltlTag = new XMLTag(gameLastLogTimeTag, uGameLastLogTime.ToString());
                root.insert(gltlTag);
                XMLTag wltlTag = new XMLTag(webLastLogTimeTag, uWebLastLogTime.ToString());
                root.insert(wltlTag);

                FileUtils.WriteStringToFile(strFileName, root.ToString());
            }
        }

        // 用于实时收到消息时刷新列表
        public void AddRecord(LoginRecordLog log)
        {
            // log must not be null, because its passportName is read here. Records for other
            // accounts are ignored by both tracks; none are added to LoginRecordDic.
            if (!m_StrCurrentPassport.Equals(log.passportName))
            {
                return;
            }
            // Inserting at 0 keeps the list newest first only if this record is newer than all
            // others. No sort runs here; SortList reorders the list.
            LogList.Insert(0, log);
            switch (log.logChannel)
            {
                // The time only rises. For example, with uGameLastLogTime at 1000, a record
                // stamped 900 leaves 1000 and one stamped 1200 sets 1200. Other channels change
                // neither time.
                case (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_GAME://游戏内
                    {
                        if (log.loginTimestamp > uGameLastLogTime)
                        {
                            uGameLastLogTime = log.loginTimestamp;
                        }
                    }
                    break;
                case (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_WEB://账号安全
                    {
                        if (log.loginTimestamp > uWebLastLogTime)
                        {
                            uWebLastLogTime = log.loginTimestamp;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Removes everything past iMaxRecordCount; e.g. 25 records become 20.
        /// </summary>
        private void CutOutRange()
        {
            if (LogList == null)
            {
                return;
            }
            // Only SaveFile calls this, so LogList can grow past the limit between saves through
            // AddRecord.
            if (LogList.Count > iMaxRecordCount)
            {
                LogList.RemoveRange(iMaxRecordCount, LogList.Count - iMaxRecordCount);//检查列表是否多余20条记录，若有则截取
            }
        }

        // 自动刷新用排序列表，在收到网络返回消息时调用
        public void SortList()
        {
                // The comparer returns -1 when left is newer, 0 when the two are equal, and 1
                // otherwise. Stamps 100 and 200 therefore end as 200, 100.
                if (LogList != null && LogList.Count > 1)
                {
                    // Descending by timestamp so index 0 is the newest; List.Sort is not stable,
                    // so equal timestamps may swap.
                    LogList.Sort((left, right) =>
                    {
                        int compareFlag = 1;
                        if (left.loginTimestamp > right.loginTimestamp)
                        {
                            compareFlag = -1;
                        }
                        else if (left.loginTimestamp == right.loginTimestamp)
                        {
                            compareFlag = 0;
                        }
                        return compareFlag;
                    });
                }
        }


        /// <summary>
        /// Reads only the current-account times; any channel other than game or web returns 0.
        /// </summary>
        public uint GetLastLogTime(int logChannel)
        {
            uint lastLogTime = 0;
            switch (logChannel)
            {
                case (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_GAME:
                    {
                        lastLogTime = uGameLastLogTime;
                    }
                    break;
                case (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_WEB:
                    {
                        lastLogTime = uWebLastLogTime;
                    }
                    break;
            }
            return lastLogTime;
        }

        /// <summary>
        /// Keeps the largest timestamp per account and channel; channels other than 0 and 1 are
        /// ignored.
        /// </summary>
        public void UpdateLastLogTimeByPassportName(string passportName, int logChannel, uint ts)
        {
            // When no entry exists, ts is stored even if it is 0. With an existing entry of 500, a
            // ts of 400 leaves 500 and a ts of 600 stores 600. A null passportName throws from the
            // Dictionary.
            switch (logChannel)
            {
                case (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_GAME:
                    {
                        uint lastLogTimeStamp = 0;
                        if(uGameLastLogTimeDic.TryGetValue(passportName, out lastLogTimeStamp))
                        {
                            if(lastLogTimeStamp < ts)
                            {
                                uGameLastLogTimeDic[passportName] = ts;
                            }
                        }
                        else
                        {
                            uGameLastLogTimeDic[passportName] = ts;
                        }
                    }
                    break;
                case (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_WEB:
                    {
                        uint lastLogTimeStamp = 0;
                        if (uWebLastLogTimeDic.TryGetValue(passportName, out lastLogTimeStamp))
                        {
                            if (lastLogTimeStamp < ts)
                            {
                                uWebLastLogTimeDic[passportName] = ts;
                            }
                        }
                        else
                        {
                            uWebLastLogTimeDic[passportName] = ts;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Returns 0 for unknown accounts or channels, which the paging query treats as no earlier
        /// record.
        /// </summary>
        public uint GetLastLogTimeByPassportName(string passportName, int channel)
        {
            // TryGetValue writes 0 into lastLogTime when the key is missing, so the initial 0 is
            // also the fallback.
            uint lastLogTime = 0;
            switch (channel)
            {
                case (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_GAME:
                    {
                        uGameLastLogTimeDic.TryGetValue(passportName, out lastLogTime);
                    }
                    break;
                case (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_WEB:
                    {
                        uWebLastLogTimeDic.TryGetValue(passportName, out lastLogTime);
                    }
                    break;
            }
            return lastLogTime;
        }


        // 每个角色一份，将logList存入本地XML
        public void SaveFileByPassportName(string passportName)
        {
            // Writes the account's LoginRecordDic list together with its per-account times.
            if (string.IsNullOrEmpty(passportName))
            {
                return;
            }
            
            string boxName = CppInfoGetter.GetCurrBoxAccount();
            string tempPath = _strFilePath + boxName + "/" + passportName;
            FileUtils.CheckTargetDirectory(tempPath);
            string strFileName = tempPath + "/" + _strFileName;

            List<LoginRecordLog> logList = null;
            // An account with no entry leaves logList null, and then nothing at all is written; an
            // existing file is left as it was.
            LoginRecordDic.TryGetValue(passportName, out logList);
            if (logList != null)
            {
                // Trims the list in the dictionary itself, not a copy, so the in-memory list also
                // shrinks to the limit.
                if (logList.Count > iMaxRecordCount) // 确保只存 <= 20 的 log
                {
                    logList.RemoveRange(iMaxRecordCount, logList.Count - iMaxRecordCount);
                }
            }

            XMLTag root = new XMLTag(rootTag);//创建root

            if (logList != null)
            {
                for (int i = 0; i < logList.Count; i++)//创建log xml并添加到root中
                {
                    LoginRecordLog log = logList[i];
                    XMLTag singleLog = new XMLTag(recordTag);
                    root.insert(singleLog);
                    XMLTag ipTagT = new XMLTag(ipTag, log.ip);
                    singleLog.insert(ipTagT);
                    XMLTag serverTagT = new XMLTag(serverTag, log.serverName);
                    singleLog.insert(serverTagT);
                    XMLTag timestampTagT = new XMLTag(timestampTag, log.loginTimestamp.ToString());
                    singleLog.insert(timestampTagT);
                    XMLTag deviceTagT = new XMLTag(deviceTag, log.loginDevice.ToString());
                    singleLog.insert(deviceTagT);
                    XMLTag locationTagT = new XMLTag(locationTag, log.location);
                    singleLog.insert(locationTagT);
                    XMLTag deviceModelTagT = new XMLTag(deviceModelTag, log.deviceModel);
                    singleLog.insert(deviceModelTagT);
                    XMLTag logchannelTagT = new XMLTag(logchannelTag, log.logChannel.ToString());
                    singleLog.insert(logchannelTagT);
                }
                // These come from the per-account dictionaries, so they may differ from what
                // SaveFile writes for the same account's file.
                uint tempLastLogTimeGame = GetLastLogTimeByPassportName(passportName, (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_GAME);
                XMLTag gltlTag = new XMLTag(gameLastLogTimeTag, tempLastLogTimeGame.ToString());
                root.insert(gltlTag);
                uint tempLastLogTimeWeb = GetLastLogTimeByPassportName(passportName, (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_WEB);
                XMLTag wltlTag = new XMLTag(webLastLogTimeTag, tempLastLogTimeWeb.ToString());
                root.insert(wltlTag);

                FileUtils.WriteStringToFile(strFileName, root.ToString());
            }
        }

        /// <summary>
        /// Appends the page to the account's list, updates last-log times, then sorts, saves and
        /// broadcasts once no channel is still waiting.
        /// </summary>
        public void SetData(NetMsg.MsgQueryLoginRecordS2C msg)
        {
            // An empty page for an account with no entry leaves logList null. Nothing is stored,
            // IsLogExist stays false, and the later save writes nothing.
            List<LoginRecordLog> logList = null;
            LoginRecordDic.TryGetValue(msg.passportName, out logList);
            // Duplicates are not checked, so a page received twice is kept twice until trimmed.
            for (int i = 0; i < msg.records.Count; i++)
            {
                NetMsg.LoginRecord record = msg.records[i];
                LoginRecordLog log = new LoginRecordLog();
                log.ip = record.LoginIp;
                log.serverName = record.ServerName;
                log.loginTimestamp = record.LoginTime;
                log.loginDevice = record.LoginDevice;
                log.deviceModel = record.DeviceModel;

                // The channel comes from the message, not from each record, so every record in one
                // page gets the same channel. The location is looked up from each record's ip.
                log.logChannel = msg.logChannel;
                log.passportName = msg.passportName;
                log.location = Base.IpTranslate.GetIpRegion(log.ip);//通过ip获取地区

                if (logList == null)
                {
                    logList = new List<LoginRecordLog>();
                }
                logList.Add(log);//将log添加到 本地列表

                // Called per record, so after the loop the account's time for this channel is at
                // least the largest stamp in the page.
                UpdateLastLogTimeByPassportName(log.passportName, msg.logChannel, log.loginTimestamp);
            }

            if (logList != null)
            {
                // When the list already existed, the same object is reassigned. A new list is
                // stored only when this reply created it.
                LoginRecordDic[msg.passportName] = logList;
            }

            // A reply on either channel clears the waiting flag of both, so the first reply ends
            // the wait even if the other channel was also queried.
            switch (msg.logChannel)
            {
                // A message on any other channel skips this block. If a flag was set, the account
                // stays waiting, and the sort, save and broadcast below do not run.
                case (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_GAME://游戏内消息
                case (int)MsgLoginRecord.LogChannel.LOG_CHANNEL_WEB://账号安全消息
                    {
                        bIsReceivingMessageGameChannelDic[msg.passportName] = false;//正在接收游戏内log的消息
                        bIsReceivingMessageWebChannelDic[msg.passportName] = false;//正在接收账号安全log的消息
                    }
                    break;
            }

            // Sort, then save, then broadcast. Saving trims the stored list in place, so the file
            // and the listeners both see at most iMaxRecordCount records, newest first.
            if (!GetIsReceivingMessageByName(msg.passportName))
            {
                SortLogListByPassportName(msg.passportName);
                SaveFileByPassportName(msg.passportName);//按时间排序，并写入XML
                // The payload is only the account name; listeners read the records from
                // LoginRecordDic.
                MessageHelper.Broadcast(MessageName.LoginRecordReceived, msg.passportName);//广播通知收到消息
            }
        }

        private void SortLogListByPassportName(string passportName)
        {
            List<LoginRecordLog> logList = null;
            // The empty-name test runs first because TryGetValue throws on a null key; the null
            // check covers an entry stored as null.
            if (string.IsNullOrEmpty(passportName) || !LoginRecordDic.TryGetValue(passportName, out logList) || logList == null)
            {
                return;
            }
            if (logList.Count > 1)
            {
                logList.Sort((left, right) =>
                {
                    int compareFlag = 1;
                    if (left.loginTimestamp > right.loginTimestamp)
                    {
                        compareFlag = -1;
                    }
                    else if (left.loginTimestamp == right.loginTimestamp)
                    {
                        compareFlag = 0;
                    }
                    return compareFlag;
                });
            }
        }

        /// <summary>
        /// True once the account has been loaded from file or has had a reply, even if its list is
        /// empty.
        /// </summary>
        public bool IsLogExist(string passportName)
        {
            return LoginRecordDic.ContainsKey(passportName);
        }

        public void LoadFileByPassportName(string passportName)
        {
            // Fills LoginRecordDic and the per-account times from the file the save methods write;
            // LogList and CurrentPassport are not touched.
            if (string.IsNullOrEmpty(passportName))
            {
                return;
            }

            List<LoginRecordLog> logList = null;
            // The existing list object is emptied in place so anyone holding it sees the reload.
            if (LoginRecordDic.TryGetValue(passportName, out logList))
            {
                logList.Clear();
            }

            string boxName = CppInfoGetter.GetCurrBoxAccount();

            // Same folder and file name as LoadFile and both save methods, so the two tracks read
            // and overwrite one file per account.
            string tempPath = _strFilePath + boxName + "/" + passportName;
            FileUtils.CheckTargetDirectory(tempPath);
            string strFileName = tempPath + "/" + _strFileName;
            if (FileUtils.IsFileExist(strFileName))//从XML中加载log，以免退出重登导致log全无。
            {
                FileStream fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                StreamReader reader = new StreamReader(fs);

                System.Text.StringBuilder info = new System.Text.StringBuilder();
                int curCharCode = reader.Read();
                while (curCharCode != -1)
                {
                    info.Append(Convert.ToChar(curCharCode));
                    curCharCode = reader.Read();
                }
                string strXMLLog = info.ToString();

                XMLTag rootTemp = XML.parseAsXML(strXMLLog); // 获得XMLTag结构
                // On a root mismatch, an existing list stays cleared and the per-account times
                // keep their current values.
                if (string.Equals(rootTemp.name, rootTag, System.StringComparison.OrdinalIgnoreCase))// 确定找到根节点
                {
                    List<XMLTag> data = new List<XMLTag>();
                    data = rootTemp.allInside(recordTag);//所有log
                    if (data.Count > 0)
                    {
                        for (int i = 0; i < data.Count; i++)
                        {
                            LoginRecordLog log = new LoginRecordLog();
                            XMLTag ipTemp = data[i].inside(ipTag);
                            if (ipTemp != null)
                            {
                                log.ip = ipTemp.content;
                            }
                            XMLTag serverTemp = data[i].inside(serverTag);
                            if (serverTemp != null)
                            {
                                log.serverName = serverTemp.content;
                            }
                            XMLTag timestampTemp = data[i].inside(timestampTag);
                            if (timestampTemp != null)
                            {
                                log.loginTimestamp = System.Convert.ToUInt32(timestampTemp.content);
                            }
                            XMLTag deviceTemp = data[i].inside(deviceTag);
                            if (deviceTemp != null)
                            {
                                log.loginDevice = System.Convert.ToInt32(deviceTemp.content);
                            }
                            XMLTag locationTemp = data[i].inside(locationTag);
                            if (locationTemp != null)
                            {
                                log.location = locationTemp.content;
                            }
                            XMLTag deviceModelTemp = data[i].inside(deviceModelTag);
                            if (deviceModelTemp != null)
                            {
                                log.deviceModel = deviceModelTemp.content;
                            }
                            XMLTag logchannelTemp = data[i].inside(logchannelTag);
                            if (logchannelTemp != null)
                            {
                                if (!int.TryParse(logchannelTemp.content, out log.logChannel))
                                {
                                    log.logChannel = 0;
                                }
                            }

                            log.passportName = passportName;
                            // With no earlier entry, the first record creates a new list.
                            // Otherwise records are appended to the existing list that was just
                            // cleared.
                            if (logList == null)
                            {
                                logList = new List<LoginRecordLog>();
                            }
                            logList.Add(log);// 将log加入到上方可滚动部分
                        }

                        // Only stored when the file has records; an empty file leaves any cleared
                        // list in place.
                        LoginRecordDic[passportName] = logList;
                    }

                    // A present tag overwrites the stored time, and unparsable text stores 0. A
                    // missing tag leaves the dictionary entry as it was.
                    uint gameLastLogTime = 0;
                    XMLTag gltlTemp = rootTemp.inside(gameLastLogTimeTag);
                    if (gltlTemp != null)
                    {
                        uGameLastLogTimeDic[passportName] = (uint.TryParse(gltlTemp.content, out gameLastLogTime) == true) ? gameLastLogTime : 0;
                    }
                    uint webLastLogTime = 0;
                    XMLTag wltlTemp = rootTemp.inside(webLastLogTimeTag);
                    if (wltlTemp != null)
                    {
                        uWebLastLogTimeDic[passportName] = (uint.TryParse(wltlTemp.content, out webLastLogTime) == true) ? webLastLogTime : 0;
                    }
                }

                reader.Close();
                fs.Close();
            }
        }   
                
        /// <summary>
        /// Leaves LogList, the current account and the last-log times untouched.
        /// </summary>
        public void Clear()
        {
            // Afterwards IsLogExist returns false and GetIsReceivingMessageByName returns false
            // for every account, but the per-account last-log times are kept.
            LoginRecordDic.Clear();
            bIsReceivingMessageGameChannelDic.Clear();
            bIsReceivingMessageWebChannelDic.Clear();
        }
    }
}
