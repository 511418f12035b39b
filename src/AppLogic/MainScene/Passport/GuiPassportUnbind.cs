/*
 * Runs a window where the user asks for a verification code for the current passport account and
 * then submits it. Init stores the account and phone number and starts the resend countdown. The
 * two button handlers show a wait dialog and pass the account, plus the typed code for submission,
 * to CppGuiEventHandler. Native replies arrive as string messages 109 and 110, which are
 * registered in Awake and removed in OnDestroy. Each reply closes the wait dialog before it shows
 * a result, and OnUpdate counts down the timer that SetBtnGetVeriCode sets.
 */
using System.Text.RegularExpressions;
using UnityEngine.UI;
using UnityEngine;
using AppLogic;
using MyGUI;
using MyGUI.CommonDlg;
using CppInterface;

namespace AppLogic.MainScene.Passport
{
    /// <summary>
    /// 解除通行证绑定手机界面
    /// </summary>
    class GuiPassportUnbind : GUIBaseWindow
    {
        //验证码
        [SerializeField]
        public InputField edtVeriCode = null;

        [SerializeField]
        public InputField edtPhoneNo = null;

        //获取验证码按钮
        [SerializeField]
        public Button btnGetVeriCode;

        [SerializeField]
        public Button btnNext;

        [SerializeField]
        public Text txtGetVeriCode;

        [SerializeField]
        public MyGUI.CommonControl.DisappearAfterTime txtHadGetVericodeTip;

        /// <summary>
        /// Seconds left in the resend countdown; zero means no countdown is running, and OnUpdate
        /// then skips its countdown work.
        /// </summary>
        int m_NGetVeriCodeLeaveTime = 0;

        /// <summary>
        /// realtimeSinceStartup when the countdown began, so elapsed time is measured without
        /// regard to Time.timeScale.
        /// </summary>
        float m_FCountDownBeginTime = 0;

        //当前操作的通行证账号
        string m_StrCurrOperPassport;

        void Awake()
        {
            // Each registration here is matched by a RemoveDelegate in OnDestroy with the same id
            // and handler.
            MySingleton<CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgStrInfo>(109, OnVericodeCheck);
            MySingleton<CppMsgReceiver>.Instance.msgHandlerMgr.RegisterDelegate<CppMsg.CppMsgStrInfo>(110, OnReqVeriCode);
        }

        void OnDestroy()
        {
            MySingleton<CppMsgReceiver>.Instance.msgHandlerMgr.RemoveDelegate<CppMsg.CppMsgStrInfo>(109, OnVericodeCheck);
            MySingleton<CppMsgReceiver>.Instance.msgHandlerMgr.RemoveDelegate<CppMsg.CppMsgStrInfo>(110, OnReqVeriCode);
        }

        /// <summary>
        /// 初始化解除账号绑定界面
        /// </summary>
        /// <param name="initInfo">初始化信息,第一个参数为当前操作的通行证账号，第二个参数为绑定的手机号码</param>
        public override void Init(CppMsg.CppMsgStrInfo initInfo, bool bIsReturn)
        {
            // Both entries are required; with fewer, the previously stored account and phone
            // number stay, but the code field and buttons are still reset below.
            if (null != initInfo && initInfo.infos.Count >= 2)
            {
                m_StrCurrOperPassport = initInfo.infos[0];
                edtPhoneNo.text = initInfo.infos[1];
            }
            edtVeriCode.text = "";

            // Passing false starts the countdown as well as disabling the button, so each Init
            // locks the get-code button for the configured interval.
            SetBtnGetVeriCode(false);

            btnNext.interactable = false;
        }

        void OnVericodeCheck(CppMsg.CppMsgStrInfo msg)
        {
            MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgWait.Close();

            // infos[0] holds the result word. When it is not "success", an error dialog appears
            // only if a second entry exists: a non-empty infos[1] is shown as the message,
            // otherwise infos[0] is translated as an error code. With a single non-success entry,
            // only the wait dialog is closed.
            if (msg.infos.Count >= 1)
            {
                if (msg.infos[0] == "success")
                {
                    MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgTip2.ShowMsg(Singleton<GameContents>.Instance.strDefConfig.GetStrById(10115), 1.0f);
                    // Called directly rather than as a dialog callback, so the passport list opens
                    // while the tip is still showing.
                    OnVericodeCheckSuccess(MyGUI.CommonDlg.GuiCommonDlg.EnumCommonDlgResult.Ok);

                    //通知通行证打开安全检测开关，2014-09-03增加这一行，这里必须使通行证本身批准打开安全检测
                    Singleton<AppLogic.MainScene.AppSafetyCheck.PassportExamDataManager>.Instance.SetNeedChecKAgain(m_StrCurrOperPassport);
                    
                }
                else
                {
                    if (msg.infos.Count >= 2)
                    {
                        if (msg.infos[1] != string.Empty)
                        {
                            string strError = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(10116), msg.infos[1]);
                            MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgOk.ShowMsg(strError, OnVericodeCheckFail);
                        }
                        else
                        {
                            string strError = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(10116), PassportErrorCodeTranslate.TranslateCheckUnBindVericodeErrorCode(msg.infos[0]));
                            MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgOk.ShowMsg(strError, OnVericodeCheckFail);
                        }
                    }
                }
            }
            

        }

        void OnVericodeCheckSuccess(MyGUI.CommonDlg.GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.PassportListDlg);
        }
        void OnVericodeCheckFail(MyGUI.CommonDlg.GuiCommonDlg.EnumCommonDlgResult enumResult)
        {

        }

        /// <summary>
        /// 服务器返回验证码的处理
        /// </summary>
        /// <param name="msg"></param>
        public void OnReqVeriCode(CppMsg.CppMsgStrInfo msg)
        {
            // Replies that reach an inactive window are ignored entirely, and the wait dialog is
            // not closed here in that case.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgWait.Close();

            if (msg.infos.Count >= 1)
            {
                if (msg.infos[0] == "success")
                {
                    string strLeftCountTip = "";
                    // The optional second entry is inserted into string 10066; if it is absent, an
                    // empty string is inserted.
                    if (msg.infos.Count >= 2)
                    {
                        strLeftCountTip = msg.infos[1];
                    }
                    string strTip = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(10066), strLeftCountTip);
                    // Restarts the countdown, so another code cannot be requested until the
                    // interval has passed again.
                    SetBtnGetVeriCode(false);

                    txtHadGetVericodeTip.Show();

                    MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgOk.ShowMsg(strTip, OnReqVeriCodeSuccess);
                }
                else
                {
                    if (msg.infos.Count >= 2)
                    {
                        if (msg.infos[1] != string.Empty)
                        {
                            string strError = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(10120), msg.infos[1]);
                            MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgOk.ShowMsg(strError, OnVericodeCheckFail);
                        }
                        else
                        {
                            string strError = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(10120), PassportErrorCodeTranslate.TranslateReqUnbindVericodeErrorCode(msg.infos[0]));
                            MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgOk.ShowMsg(strError, OnReqVeriCodeFail);
                        }
                    }
                }
            }
        }

        void OnReqVeriCodeSuccess(MyGUI.CommonDlg.GuiCommonDlg.EnumCommonDlgResult enumResult)
        {

        }

        void OnReqVeriCodeFail(MyGUI.CommonDlg.GuiCommonDlg.EnumCommonDlgResult enumResult)
        {

        }

        /// <summary>
        /// 设置获取验证码按钮是否可按
        /// </summary>
        /// <param name="bEnable"></param>
        void SetBtnGetVeriCode(bool bEnable)
        {
            if (bEnable)
            {
                if (null != btnGetVeriCode)
                {
                    btnGetVeriCode.interactable = true;
                }

                if (null != txtGetVeriCode)
                {
                    txtGetVeriCode.text = Singleton<GameContents>.Get().strDefConfig.GetStrById(10086);
                }

            }
            else
            {
                // The full interval is reloaded from config each time, and the label shows that
                // whole value before OnUpdate begins counting down.
                m_NGetVeriCodeLeaveTime = Singleton<GameContents>.Get().commonConfig.GetNValue(GameContent.Config.CommonConfig.key_VeriCodeInterval_Passport);
                m_FCountDownBeginTime = Time.realtimeSinceStartup;

                if (null != btnGetVeriCode)
                {
                    btnGetVeriCode.interactable = false;
                }

                if (null != txtGetVeriCode)
                {
                    txtGetVeriCode.text = string.Format(Singleton<GameContents>.Get().strDefConfig.GetStrById(10085), m_NGetVeriCodeLeaveTime);
                }


            }
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        public void BtnOkClick()
        {
            // The local format check runs first, and only a code that passes it is sent; the wait
            // dialog shown here is closed later by OnVericodeCheck.
            int nErrorStrId = VeriCodeCheck();
            if (nErrorStrId == 0)
            {
                MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgWait.ShowMsg(Singleton<GameContents>.Get().strDefConfig.GetStrById(10082), Singleton<GameContents>.Get().strDefConfig.GetStrById(10012));

                MySingleton<CppGuiEventHandler>.Instance.Handle(CrtlIdDef.AppMain_PassportUnbindDlg_OkBtn, EnumGuiEventType.ClickDown, m_StrCurrOperPassport, edtVeriCode.text);
            }
            else
            {
                MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgOk.ShowMsg(Singleton<GameContents>.Instance.strDefConfig.GetStrById((uint)nErrorStrId));
            }
        }

        /// <summary>
        /// 点击获取验证码
        /// </summary>
        public void BtnGetVeriCodeClick()
        {
            MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgWait.ShowMsg(Singleton<GameContents>.Instance.strDefConfig.GetStrById(10090), Singleton<GameContents>.Instance.strDefConfig.GetStrById(10012));

            // Only the account is sent. OnReqVeriCode, registered for id 110, closes this wait
            // dialog.
            MySingleton<CppGuiEventHandler>.Instance.Handle(CrtlIdDef.AppMain_PassportUnbindDlg_GetVeriCodeBtn, EnumGuiEventType.ClickDown, m_StrCurrOperPassport);

            // Hides the previous code-sent tip, which OnReqVeriCode shows again after a successful
            // reply.
            txtHadGetVericodeTip.Hide();
        }

        /// <summary>
        /// 激活或停用确定按钮函数，当用户修改验证码时, 激活或停用确定按钮
        /// </summary>
        public void EdtVericodeChange()
        {
            // Runs on every edit, so the next button is enabled exactly while the code passes
            // VeriCodeCheck.
            btnNext.interactable = (VeriCodeCheck() == 0);
        }

        /// <summary>
        /// 验证码检查
        /// </summary>
        /// <returns>0 完成，反之则返回错误信息内容编码</returns>
        private int VeriCodeCheck()
        {
            // Returns the string id of an error message, or 0 when the code is acceptable. If the
            // field is not assigned, the check passes.
            if (null != edtVeriCode)
            {
                // Empty text gives 10080.
                if (edtVeriCode.text == "")
                {
                    return 10080;
                }

                string strMatch = Singleton<GameContents>.Get().commonConfig.GetStrValue("VeriCodeCheck_Passport");
                // Text that does not match the configured pattern gives 10081. Regex.IsMatch
                // succeeds on a match anywhere in the text unless the pattern is anchored.
                if (!Regex.IsMatch(edtVeriCode.text, strMatch))
                {
                    return 10081;
                }

            }

            return 0;
        }

        public void OnVeriCodeCheckFail(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            if (0 != m_NGetVeriCodeLeaveTime)
            {
                float fPassTime = Time.realtimeSinceStartup - m_FCountDownBeginTime;
                // Elapsed seconds are truncated before comparing. For example, with an interval of
                // 60 and 12.7 seconds elapsed, (int) gives 12 and the label shows 48. Once 60
                // whole seconds have passed, the countdown clears and the button gets back its
                // normal label.
                if (m_NGetVeriCodeLeaveTime <= (int)fPassTime)
                {
                    m_NGetVeriCodeLeaveTime = 0;
                    SetBtnGetVeriCode(true);
                }
                else
                {
                    if (null != txtGetVeriCode)
                    {
                        txtGetVeriCode.text = string.Format(Singleton<GameContents>.Get().strDefConfig.GetStrById(10085), m_NGetVeriCodeLeaveTime - (int)fPassTime);
                    }
                }
            }
        }
    }
}
