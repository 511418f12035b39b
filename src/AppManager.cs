using Network;
using AppLogic.MainScene.ConnectionLog;
using AppLogic.MainScene.Info;
using AppLogic.MainScene.Passport;
using AppLogic.MainScene.Novel;
using AppLogic.MainScene.Integral;

/// <summary>
/// The app's own top: its settings, its data and its network to the app server.
/// </summary>
public class AppManager : Singleton<AppManager>
{
    public NetWorkLogic appNetwork;

    public LoginRecordData loginRecordData;

    // Selects the *_Debug addresses of the common config (key IsDebug).
    public bool IsDebug;

    // The novel catalogue and contents of this device.
    public NovelData novelData;

    // The security and general notices of the bound passports.
    public SafetyNoticeData safetyNoticeData;

    // The points balance, the points shop items and the consignees.
    public IntegralData integralData;

    /// <summary>
    /// Reads the settings, creates the app network, registers the app's message handlers and
    /// connects to the app server whose address and port are in the common config.
    /// </summary>
    public void Init()
    {
        GameContents contents = Singleton<GameContents>.Instance;
        IsDebug = contents.commonConfig.GetNValue("IsDebug") != 0;

        if (appNetwork != null)
        {
            appNetwork.DisconnectServer();
        }
        appNetwork = new NetWorkLogic(true, true, false);
        loginRecordData = new LoginRecordData();

        Singleton<PassportInfoMgr>.Instance.Init();
        novelData = new NovelData();
        safetyNoticeData = new SafetyNoticeData();
        integralData = new IntegralData();

        // The app's message handlers register here.
        MsgLoginRecord.RegisterHandler();
        SafetyNoticeData.RegisterHandler();
        MsgIntegral.RegisterHandler();
        MsgAutoLoginUrlHandler.RegisterHandler();
        AppLogic.MainScene.Login.MsgSynDeviceInfoHandler.RegisterHandler();

        appNetwork.ConnectToServer(contents.commonConfig.GetStrValue("AppServerIP"), contents.commonConfig.GetNValue("AppServerPort"), 0, 10);
    }
}
