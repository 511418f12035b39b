// Stand-in for the game's native core library: its passport part. The passports bound on this
// device are read from Passports.txt in the client's data folder (Application.persistentDataPath),
// one a line: the passport name, then optionally its state (PassportState_Enable, the default, or
// PassportState_UnValid) and the phone bound to it (LogicCppInterface.Unbind.cs).
using System;
using System.IO;
using CppMsg;
using UnityEngine;

namespace CppInterface
{
    public static partial class LogicCppInterface
    {
        /// <summary>Reports the bound passports to the C# side (CppMsgPassportInfoList).</summary>
        public static void ReqPassportInfoList()
        {
            CppMsgPassportInfoList list = new CppMsgPassportInfoList();
            string strPath = Path.Combine(Application.persistentDataPath, "Passports.txt");
            if (File.Exists(strPath))
            {
                foreach (string strLine in File.ReadAllLines(strPath))
                {
                    string[] parts = strLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 0)
                    {
                        continue;
                    }
                    CppMsgPassportInfo info = new CppMsgPassportInfo();
                    info.passportName = parts[0];
                    if (parts.Length > 1)
                    {
                        info.state = (CppMsgPassportInfo.PassportState)Enum.Parse(typeof(CppMsgPassportInfo.PassportState), parts[1]);
                    }
                    list.infos.Add(info);
                }
            }
            PostCppMsg((short)CppMsgId._CppMsg_PASSPORTINFOLIST, list);
        }
    }
}
