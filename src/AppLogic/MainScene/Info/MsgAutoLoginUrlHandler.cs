/*
 * Connects the auth-token messages to the info dialog. It registers the reply handler, which
 * forwards each token reply to GuiInfoDlg when that dialog exists. It also sends the token query
 * and set-token requests and turns error codes into display text.
 */
using UnityEngine;
using MyGUI.CommonDlg;
using AppLogic.MainScene.Info;

namespace AppLogic.MainScene.Info
{
    class MsgAutoLoginUrlHandler
    {
        /// <summary>
        /// Replies only reach HandleQueryAuthTokenMsg after this registration.
        /// </summary>
        public static void RegisterHandler()
        {
            // 查询token
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<NetMsg.MsgQueryAuthTokenS2C>(152,
                HandleQueryAuthTokenMsg);
        }

        // 处理查询token的返回消息
        private static void HandleQueryAuthTokenMsg(NetMsg.MsgQueryAuthTokenS2C msg)
        {
            // 当前消息弹出框打开状态 是否存在
            GUIBaseWindow guiMainDlg = AppMainScene.GetDlg(AppMainScene.EnumSubDlg.InfoDlg);
            // If the info dialog does not exist or is not a GuiInfoDlg, the reply is dropped.
            if (guiMainDlg != null)
            {
                Info.GuiInfoDlg guiDlg = guiMainDlg as Info.GuiInfoDlg;
                if (guiDlg != null)
                {
                    guiDlg.RecvQueryAuthTokenMsg(msg);
                }
            }
        }

        // 获取token
        public static void SendQueryAuthTokenMsg(string strPassport)
        {
            // The reply arrives later through HandleQueryAuthTokenMsg, not as a return value.
            NetMsg.MsgQueryAuthTokenC2S req = new NetMsg.MsgQueryAuthTokenC2S();
            req.passport = strPassport;
            Singleton<AppManager>.Instance.appNetwork.SendPacket(req, 151);

        }

        // 设置token
        public static void SendSetTokenMsg(string strPassport, string strToken)
        {
            NetMsg.MsgSetAuthTokenC2S req = new NetMsg.MsgSetAuthTokenC2S();
            req.passport = strPassport;
            req.token = strToken;
            Singleton<AppManager>.Instance.appNetwork.SendPacket(req, 153);
        }

        /// <summary>
        /// Three codes have their own text. Any other code, such as PasswordNotMatch, gets the
        /// generic text followed by the enum name in parentheses, for example
        /// "…(PasswordNotMatch)".
        /// </summary>
        public static string TransQueryAuthTokenError(NetMsg.MsgQueryAuthTokenS2C.ReturnCode errorCode)
        {
            switch (errorCode)
            {
                case NetMsg.MsgQueryAuthTokenS2C.ReturnCode.AccountNotExist:
                    {
                        return ND.GET_STR(10319);
                    }
                case NetMsg.MsgQueryAuthTokenS2C.ReturnCode.InvalidPassport:
                    {
                        return ND.GET_STR(10320);
                    }
                case NetMsg.MsgQueryAuthTokenS2C.ReturnCode.Unknown:
                    {
                        return ND.GET_STR(10321);
                    }
                default:
                    {
                        return string.Format("{0}({1})", ND.GET_STR(10013), errorCode);
                    }
            }
        }
    }
}
