// Stand-in for the game's native core library: its part of unbinding the phone from a passport, where
// the core stands in for the sign-in service. A code request (AppMain_PassportUnbindDlg_GetVeriCodeBtn,
// [passport]) makes a six-digit code, prints it as the text message to the passport's phone would arrive
// and answers message 110 ["success", requests left today]; a passport with no phone in Passports.txt
// (third column of its line) gets ["201", text], one with no requests left today ["202", ""].
// OK (AppMain_PassportUnbindDlg_OkBtn, [passport, code]) answers 109 ["success"] for the code last sent
// and takes the phone off the passport's line, or ["301", ""] for another code. The answers come on the
// next frame, as the service's answers would.
using System;
using System.Collections.Generic;
using System.IO;
using CppMsg;
using MyGUI;
using UnityEngine;

namespace CppInterface
{
    public static partial class LogicCppInterface
    {
        const int UNBIND_CODES_PER_DAY = 5;

        static Dictionary<string, string> s_UnbindCodes = new Dictionary<string, string>();
        static Dictionary<string, int> s_UnbindCodesLeft = new Dictionary<string, int>();
        static System.Random s_UnbindRandom = new System.Random();

        static partial void OnGuiEvent(uint ctrlId, int eventType, string[] args, ref bool bHandled)
        {
            CppMsgStrInfo reply = new CppMsgStrInfo();
            short sMsgId;
            if (ctrlId == CrtlIdDef.AppMain_PassportUnbindDlg_GetVeriCodeBtn)
            {
                sMsgId = 110;
                string strPhone = BoundPhone(args[0], false);
                string strDay = args[0] + " " + DateTime.Today.ToString("yyyyMMdd");
                int nLeft;
                if (!s_UnbindCodesLeft.TryGetValue(strDay, out nLeft))
                {
                    nLeft = UNBIND_CODES_PER_DAY;
                }
                if (strPhone == null)
                {
                    reply.infos.AddRange(new string[] { "201", "通行证" + args[0] + "没有绑定手机" });
                }
                else if (nLeft == 0)
                {
                    reply.infos.AddRange(new string[] { "202", "" });
                }
                else
                {
                    string strCode = s_UnbindRandom.Next(1000000).ToString("D6");
                    s_UnbindCodes[args[0]] = strCode;
                    s_UnbindCodesLeft[strDay] = --nLeft;
                    Console.WriteLine("SMS to {0}: 验证码 {1}，用于解除手机与通行证 {2} 的绑定", strPhone, strCode, args[0]);
                    reply.infos.AddRange(new string[] { "success", nLeft.ToString() });
                }
            }
            else if (ctrlId == CrtlIdDef.AppMain_PassportUnbindDlg_OkBtn)
            {
                sMsgId = 109;
                string strCode;
                if (s_UnbindCodes.TryGetValue(args[0], out strCode) && strCode == args[1])
                {
                    s_UnbindCodes.Remove(args[0]);
                    BoundPhone(args[0], true);
                    reply.infos.Add("success");
                }
                else
                {
                    reply.infos.AddRange(new string[] { "301", "" });
                }
            }
            else
            {
                return;
            }
            bHandled = true;
            NativeCoreLoop.Later(() => PostCppMsg(sMsgId, reply));
        }

        // The phone on the passport's line of Passports.txt (null when none); bUnbind takes it off.
        static string BoundPhone(string passport, bool bUnbind)
        {
            string strPath = Path.Combine(Application.persistentDataPath, "Passports.txt");
            string[] lines = File.Exists(strPath) ? File.ReadAllLines(strPath) : new string[0];
            for (int i = 0; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 2 && parts[0] == passport)
                {
                    if (bUnbind)
                    {
                        lines[i] = parts[0] + " " + parts[1];
                        File.WriteAllLines(strPath, lines);
                    }
                    return parts[2];
                }
            }
            return null;
        }
    }

    // The native core's own loop: runs the work it has put off once a frame.
    internal class NativeCoreLoop : MonoBehaviour
    {
        static NativeCoreLoop s_Instance;
        static List<Action> s_Later = new List<Action>();

        internal static void Later(Action action)
        {
            if (!s_Instance)
            {
                s_Instance = new GameObject("NativeCore").AddComponent<NativeCoreLoop>();
            }
            s_Later.Add(action);
        }

        void Update()
        {
            List<Action> actions = s_Later;
            s_Later = new List<Action>();
            foreach (Action action in actions)
            {
                action();
            }
        }
    }
}
