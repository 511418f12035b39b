/*
 * Answers the device-info sync message under id 150 by writing Unity's reported device model and
 * operating system into the received message and sending that same object back with id 150.
 */
using AppLogic.MainScene;
using NetMsg;

namespace AppLogic.MainScene.Login
{
    /// <summary>
    /// 处理消息推送 同步设备信息
    /// </summary>
    internal class MsgSynDeviceInfoHandler
    {
        public static void RegisterHandler()
        {
            Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr.RegisterDelegate<MsgSynDeviceInfo>(150, HandleNetMsg);
        }

        private static void HandleNetMsg(MsgSynDeviceInfo msg)
        {
            //设置model名
            msg.deviceModel = UnityEngine.SystemInfo.deviceModel;
            //设置OS
            msg.deviceOS = UnityEngine.SystemInfo.operatingSystem;

            Singleton<AppManager>.Instance.appNetwork.SendPacket(msg, 150);
        }
    }
}
