using System.Collections.Generic;
using CppInterface;
using CppMsg;

namespace AppLogic.MainScene.Passport
{
    /// <summary>
    /// The passports bound on this device, as the native core reports them; the first is the
    /// current one.
    /// </summary>
    public class PassportInfoMgr : Singleton<PassportInfoMgr>
    {
        private List<CppMsgPassportInfo> m_ListPassport = new List<CppMsgPassportInfo>();

        public PassportInfoMgr()
        {
            MySingleton<CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsgPassportInfoList>((int)CppMsgId._CppMsg_PASSPORTINFOLIST, OnPassportInfoList);
        }

        /// <summary>
        /// Asks the native core for the bound passports.
        /// </summary>
        public void Init()
        {
            LogicCppInterface.ReqPassportInfoList();
        }

        private void OnPassportInfoList(CppMsgPassportInfoList msg)
        {
            m_ListPassport = new List<CppMsgPassportInfo>(msg.infos);
            MessageHelper.Broadcast(MessageName.PassportInfoHadReflash);
        }

        public int GetBingPassportCount()
        {
            return m_ListPassport.Count;
        }

        public CppMsgPassportInfo GetInfo(int index)
        {
            if (index < 0 || index >= m_ListPassport.Count)
            {
                return null;
            }
            return m_ListPassport[index];
        }

        public CppMsgPassportInfo GetInfo(string passportName)
        {
            return m_ListPassport.Find(info => info.passportName == passportName);
        }

        public CppMsgPassportInfo GetCurrPassport()
        {
            return GetInfo(0);
        }

        public string GetCurrPassportName()
        {
            CppMsgPassportInfo info = GetCurrPassport();
            return info == null ? "" : info.passportName;
        }

        /// <summary>
        /// The passport name as shown: its middle masked, e.g. "player01" as "pl****01".
        /// </summary>
        public static string TransForShow(string passport)
        {
            if (string.IsNullOrEmpty(passport))
            {
                return passport;
            }
            if (passport.Length <= 4)
            {
                return passport.Substring(0, 1) + new string('*', passport.Length - 1);
            }
            return passport.Substring(0, 2) + new string('*', passport.Length - 4) + passport.Substring(passport.Length - 2);
        }
    }
}
