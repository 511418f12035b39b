/*
 * Runs a password-entry dialog for an account login whose network work happens on background
 * threads owned by the shared PassPort99Login singleton. Show stores the account info and the
 * caller's callback, resets the UI and starts a login-initialisation thread. Update then polls the
 * singleton's thread-running flags each frame and, once a thread this dialog started has stopped,
 * calls the matching finish handler on the main thread. The init, login and check-code finish
 * handlers read the singleton's result fields, may reveal the check-code panel, and on failure
 * fall back to network-aware Ok/Cancel retry dialogs. The caller's callback gets Ok with the
 * singleton's ResultMsg on success, or Cancel with an empty string.
 */
using UnityEngine;
using UnityEngine.UI;
using MyGUI.GUICtrl;
using Base.Passport99;
using AppLogic.MainScene.Passport;

namespace MyGUI.CommonDlg
{
    /// <summary>
    /// AddDlg returns this component from the root of the instantiated prefab, so the prefab must
    /// carry it on its root object.
    /// </summary>
    internal class GuiPassportLoginDlg : MonoBehaviour
    {
        /// <summary>
        /// BtnHidePasswordClick swaps these onto imgHidePassword: hidePassportSprite while the
        /// field is masked, showPasswordSprite while it shows plain text.
        /// </summary>
        public Sprite showPasswordSprite;
        public Sprite hidePassportSprite;

        public InputField edtPassWord;
        public Image imgHidePassword;
        public Button btnNext;
        public RawImage riCheckImg;
        public InputField edtCheckCode;

        public Text txtMsg;

        /// <summary>
        /// ShowCheckCodePanel uses these together with rtfTipPanel; if any of the four is null, the
        /// check-code panel is neither shown nor hidden and the content height is left unchanged.
        /// </summary>
        public LayoutElement leContentPanel;
        public RectTransform rtfTopPanel;
        public RectTransform rtfCheckCodePanel;

        /// <summary>
        /// Each wait lock is paired with one background operation (login, initialisation,
        /// check-code fetch) and is given that operation's failure handler as its callback.
        /// </summary>
        public CtrlWaitLock ctrlWaitLockBtnOk;
        public CtrlWaitLock ctrlWaitLockContent;
        public CtrlWaitLock ctrlWaitLockReflashImg;

        public Text txtErrorMsg;
        public Text txtCheckCodeTip;
        public RectTransform rtfTipPanel;

        /// <summary>
        /// Created on the first check-code image and reused afterwards; each refresh only reloads
        /// its pixels.
        /// </summary>
        private Texture2D m_Tex2DCheckImg;
        /// <summary>
        /// Taken from LoginInitResult; while false, BtnNextClick shows a tip instead of logging in.
        /// </summary>
        private bool m_BInitLoginSuccess = false;
        /// <summary>
        /// Together with m_StrTempPasswordInfo, defers putting the password text back for one frame
        /// after its content type is toggled.
        /// </summary>
        private bool m_BChangingPwContentType = false;
        private string m_StrTempPasswordInfo = "";
        /// <summary>
        /// Each of these three flags is true from the start of its thread until Update sees that
        /// thread stopped, so each finish handler runs once per start.
        /// </summary>
        private bool m_BDoingLoginInit = false;
        private bool m_BDoingPassportLogin99 = false;
        private bool m_BDoingReflashCheckCode = false;
        /// <summary>
        /// When 1, a successful re-initialisation (for example the silent one after ResultMsg
        /// "20005") immediately retries the login through BtnNextClick.
        /// </summary>
        private int m_NStage = 0; //0init state, 1 clicknext state

        /// <summary>
        /// Supplies the name shown in the prompt and sent to the login thread; BtnNextClick
        /// dereferences it, so Show must have been given a non-null value before Next is used.
        /// </summary>
        private CppMsg.CppMsgPassportInfo m_CurrOperPassportInfo = null;
        private GuiCommonDlg.CommonDlgCallBackEx m_DelCallBack = null;

        /// <summary>
        /// Loads and instantiates the prefab, parents it under tfParent and resets its scale,
        /// anchored position and size delta; returns null if either the prefab or the instance is
        /// null.
        /// </summary>
        public static GuiPassportLoginDlg AddDlg(Transform tfParent)
        {
            GameObject prefab = ResManager.LoadAsset<GameObject>("Prefab/GUI/AppMainScene/Common/PassportLoginDlg.prefab");
            if (prefab != null)
            {
                GameObject instance = Object.Instantiate(prefab);
                if (instance != null)
                {
                    RectTransform rectSelf = instance.GetComponent<RectTransform>();
                    rectSelf.SetParent(tfParent);
                    rectSelf.localScale = Vector3.one;
                    rectSelf.anchoredPosition = new Vector2(0.0f, 0.0f);
                    rectSelf.gameObject.SetActive(true);
                    rectSelf.sizeDelta = new Vector2(0.0f, 0.0f);
                    return instance.GetComponent<GuiPassportLoginDlg>();
                }
            }
            return null;
        }

        /// <summary>
        /// Update is not called while this object is inactive, so a flag still set when the dialog
        /// is hidden is only handled after it is shown again.
        /// </summary>
        protected void Update()
        {
            // Runs on the frame after BtnHidePasswordClick cleared the field, writing the saved
            // text back and clearing the saved copy.
            if (m_BChangingPwContentType == true)
            {
                m_BChangingPwContentType = false;
                edtPassWord.text = m_StrTempPasswordInfo;
                m_StrTempPasswordInfo = "";
            }

            // The flag is set right after the thread starts, but both happen on the main thread,
            // so Update cannot see the flag before the thread has been started.
            if (m_BDoingLoginInit == true && Singleton<PassPort99Login>.Instance.IsLoginInitThreadRunning == false)
            {
                m_BDoingLoginInit = false;
                OnInitLoginFinish();
            }

            if (m_BDoingPassportLogin99 == true && Singleton<PassPort99Login>.Instance.IsPassportLoginThreadRunning == false)
            {
                m_BDoingPassportLogin99 = false;
                OnPassportLoginFinish99();
            }

            if (m_BDoingReflashCheckCode == true && Singleton<PassPort99Login>.Instance.IsGetCheckCodeThreadRunning == false)
            {
                m_BDoingReflashCheckCode = false;
                OnReflashCheckCodeFinish();
            }
        }

        /// <summary>
        /// Resets all three wait locks, the prompt, the password field and the error text, and sets
        /// stage 0 before starting initialisation.
        /// </summary>
        public void Show(CppMsg.CppMsgPassportInfo infoPassport, GuiCommonDlg.CommonDlgCallBackEx delCallBack)
        {
            m_CurrOperPassportInfo = infoPassport;
            m_DelCallBack = delCallBack;

            if (ctrlWaitLockBtnOk != null)
            {
                ctrlWaitLockBtnOk.gameObject.SetActive(false);
            }
            if (ctrlWaitLockContent != null)
            {
                ctrlWaitLockContent.gameObject.SetActive(false);
            }
            if (ctrlWaitLockReflashImg != null)
            {
                ctrlWaitLockReflashImg.gameObject.SetActive(false);
            }

            if (infoPassport != null && txtMsg != null)
            {
                txtMsg.text = string.Format(ND.GET_STR(ND.ERROR_STR_ID.EI_FORMAT_PLEASE_INPUT_UNIT_PASSWORD),
                        PassportInfoMgr.TransForShow(infoPassport.passportName));
            }
            if (edtPassWord != null)
            {
                edtPassWord.text = "";
            }
            if (txtErrorMsg != null)
            {
                txtErrorMsg.gameObject.SetActive(false);
            }
            m_NStage = 0;

            // The button is disabled again by DoInitLogin right after this, and is only re-enabled
            // from OnInitLoginFinish on success or from the check-code input handler.
            btnNext.interactable = (InfoCheck() == 0);

            DoInitLogin();

            gameObject.SetActive(true);
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Hides the check-code panel, optionally shows the content wait lock, disables Next and
        /// starts the init thread; bShowWaitDlg is false for the silent re-initialisation triggered
        /// by the login and check-code handlers.
        /// </summary>
        private void DoInitLogin(bool bShowWaitDlg = true)
        {
            ShowCheckCodePanel(false);

            if (bShowWaitDlg == true && ctrlWaitLockContent != null)
            {
                ctrlWaitLockContent.ShowMsg(Singleton<GameContents>.Instance.strDefConfig.GetStrById(10071),
                        "", new GuiCommonDlg.CommonDlgCallBack(OnInitLoginFail), 20.0f, 1.0f);
            }
            if (btnNext != null)
            {
                btnNext.interactable = false;
            }

            Singleton<PassPort99Login>.Instance.StartInitLoginThread();
            m_BDoingLoginInit = true;
        }

        /// <summary>
        /// On success, refreshes the check-code image (the panel only appears if image bytes
        /// exist), re-evaluates Next and resumes a pending login when stage is 1. On failure, an
        /// exception goes to the network dialogs, an empty ResultMsg or "11010" asks for a check
        /// code, and any other ResultMsg is shown as the error text.
        /// </summary>
        private void OnInitLoginFinish()
        {
            if (ctrlWaitLockContent != null)
            {
                ctrlWaitLockContent.Close(false);
            }

            m_BInitLoginSuccess = Singleton<PassPort99Login>.Instance.LoginInitResult;
            if (m_BInitLoginSuccess == false)
            {
                if (Singleton<PassPort99Login>.Instance.IsException == true)
                {
                    OnInitLoginFail(GuiCommonDlg.EnumCommonDlgResult.Ok);
                    return;
                }
                if (Singleton<PassPort99Login>.Instance.ResultMsg.Trim() == "" || Singleton<PassPort99Login>.Instance.ResultMsg == "11010")
                {
                    GuiCommonDlg.Instance.dlgOkCancel.Close();
                    ShowErrorMsg(ND.GET_STR(ND.ERROR_STR_ID.EI_REQ_CHECK_CODE_FROM_SERVER));
                    ReflashCheckCodeImg();
                    return;
                }

                ShowErrorMsg(Singleton<PassPort99Login>.Instance.ResultMsg);

                return;
            }

            ReflashCheckCodeImg();
            btnNext.interactable = (InfoCheck() == 0);

            if (m_NStage == 1)
            {
                BtnNextClick();
            }
        }

        /// <summary>
        /// Also the wait lock's callback. Hides this dialog while the Ok/Cancel prompt is up; the
        /// branch depends only on whether the device reports any network reachability.
        /// </summary>
        private void OnInitLoginFail(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (Application.internetReachability == (NetworkReachability.NotReachable))
            {
                GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10252),
                    new GuiCommonDlg.CommonDlgCallBack(OnInitLoginFailWhenNetworkClose),
                    "",
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10253),
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10254)
                    );
                gameObject.SetActive(false);
            }
            else//超时
            {
                GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10255),
                    new GuiCommonDlg.CommonDlgCallBack(OnInitLoginFailWhenNetworkOpen),
                    "",
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10256),
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10254)
                    );
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Ok opens the system settings and then offers the same retry prompt as the reachable
        /// case; any other result cancels the whole dialog.
        /// </summary>
        private void OnInitLoginFailWhenNetworkClose(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
            {
                CppInterface.CppInfoGetter.OpenSystemSetDlg();
                GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10255),
                    new GuiCommonDlg.CommonDlgCallBack(OnInitLoginFailWhenNetworkOpen),
                    "",
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10256),
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10254)
                    );
            }
            else//cancel
            {
                BtnCancelClick();
            }

        }

        /// <summary>
        /// Ok reactivates this dialog (hidden by OnInitLoginFail) and reruns initialisation with
        /// the wait lock shown.
        /// </summary>
        private void OnInitLoginFailWhenNetworkOpen(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
            {
                gameObject.SetActive(true);
                DoInitLogin();
            }
            else//cancel
            {
                BtnCancelClick();
            }

        }

        /// <summary>
        /// Notifies the caller with Cancel and an empty string before hiding; running threads and
        /// their flags are left as they are.
        /// </summary>
        public void BtnCancelClick()
        {
            if (m_DelCallBack != null)
            {
                m_DelCallBack(GuiCommonDlg.EnumCommonDlgResult.Cancel, "");
            }
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Stage is set to 1 before the login starts so that, if login forces a re-initialisation,
        /// OnInitLoginFinish resumes it by calling back into this method.
        /// </summary>
        public void BtnNextClick()
        {
            if (m_BInitLoginSuccess == false)
            {
                string strError = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(10064), "");
                GuiCommonDlg.Instance.dlgTip.ShowMsg(strError, 6.0f);
                return;
            }

            uint nErrorStrId = InfoCheck();
            if (nErrorStrId != 0)
            {
                ShowErrorMsg(ND.GET_STR(nErrorStrId));
                return;
            }

            string strPassword = edtPassWord.text;

            m_NStage = 1;
            // The check code is sent only when its panel is active in the hierarchy; otherwise an
            // empty string is passed.
            if (rtfCheckCodePanel.gameObject.activeInHierarchy == true)
            {
                DoLogin(m_CurrOperPassportInfo.passportName, strPassword, edtCheckCode.text);
            }
            else
            {
                DoLogin(m_CurrOperPassportInfo.passportName, strPassword, "");
            }
        }

        /// <summary>
        /// Shows the Next button's wait lock with OnPassport99LoginFail as its callback, then
        /// starts the login thread with a Day7 validity type.
        /// </summary>
        private void DoLogin(string strPassportName, string strPassword, string strCheckCode)
        {
            m_BDoingPassportLogin99 = true;
            if (ctrlWaitLockBtnOk != null)
            {
                ctrlWaitLockBtnOk.ShowMsg("", "", new GuiCommonDlg.CommonDlgCallBack(OnPassport99LoginFail), 20.0f, 1.0f);
            }
            Singleton<PassPort99Login>.Instance.StartPassportLoginThread(strPassportName, strPassword, strCheckCode, PassPort99Login.ValidityType.Day7);
        }

        /// <summary>
        /// For ResultMsg "20005" the button's wait lock stays open while DoInitLogin(false) runs;
        /// OnInitLoginFinish then sees stage 1, calls BtnNextClick and DoLogin shows the lock
        /// again, so it is only closed once a final result arrives.
        /// </summary>
        private void OnPassportLoginFinish99()
        {
            if (Singleton<PassPort99Login>.Instance.PassportLoginResult == true)
            {
                if (ctrlWaitLockBtnOk != null)
                {
                    ctrlWaitLockBtnOk.Close(false);
                }
                if (m_DelCallBack != null)
                {
                    m_DelCallBack(GuiCommonDlg.EnumCommonDlgResult.Ok, Singleton<PassPort99Login>.Instance.ResultMsg);
                }
                gameObject.SetActive(false);
            }
            else
            {
                // An empty ResultMsg or "11010" is handled the same way as in OnInitLoginFinish:
                // ask for a check code and load its image.
                if (Singleton<PassPort99Login>.Instance.ResultMsg.Trim() == "" || Singleton<PassPort99Login>.Instance.ResultMsg == "11010")
                {
                    if (ctrlWaitLockBtnOk != null)
                    {
                        ctrlWaitLockBtnOk.Close(false);
                    }
                    GuiCommonDlg.Instance.dlgOkCancel.Close();
                    ShowErrorMsg(ND.GET_STR(ND.ERROR_STR_ID.EI_REQ_CHECK_CODE_FROM_SERVER));
                    ReflashCheckCodeImg();
                    return;
                }
                else if (Singleton<PassPort99Login>.Instance.ResultMsg == "20005")
                {
                    DoInitLogin(false);
                    return;
                }
                if (ctrlWaitLockBtnOk != null)
                {
                    ctrlWaitLockBtnOk.Close(false);
                }

                if (Singleton<PassPort99Login>.Instance.IsException == true)
                {
                    OnPassport99LoginFail(GuiCommonDlg.EnumCommonDlgResult.Ok);
                    return;
                }
                // The server's ResultMsg fills the placeholder of string 10065; any open Ok/Cancel
                // dialog is closed before the error is shown and the check code is refreshed.
                string strMsg = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(10065),
                        Singleton<PassPort99Login>.Instance.ResultMsg);
                GuiCommonDlg.Instance.dlgOkCancel.Close();
                ShowErrorMsg(strMsg);
                ReflashCheckCodeImg();
            }
        }

        /// <summary>
        /// Unlike OnInitLoginFail, this keeps the dialog visible behind the prompt, since only a
        /// retry of Next is offered.
        /// </summary>
        private void OnPassport99LoginFail(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (Application.internetReachability == (NetworkReachability.NotReachable))
            {
                GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10257),
                    new GuiCommonDlg.CommonDlgCallBack(OnPassport99LoginFailWhenNetworkClose),
                "",
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10253),
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10254)
                    );
            }
            else//超时
            {
                GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10258),
                    new GuiCommonDlg.CommonDlgCallBack(OnPassport99LoginFailWhenNetworkOpen),
                    "",
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10256),
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10254)
                    );
            }
        }

        /// <summary>
        /// A non-Ok result does nothing here, leaving the login dialog open for the user.
        /// </summary>
        private void OnPassport99LoginFailWhenNetworkClose(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
            {
                CppInterface.CppInfoGetter.OpenSystemSetDlg();
                GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10258),
                    new GuiCommonDlg.CommonDlgCallBack(OnPassport99LoginFailWhenNetworkOpen),
                    "",
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10256),
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10254)
                    );
            }

        }

        /// <summary>
        /// Retries through BtnNextClick, so the current password and check-code inputs are read and
        /// validated again.
        /// </summary>
        private void OnPassport99LoginFailWhenNetworkOpen(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
            {
                BtnNextClick();
            }
        }

        /// <summary>
        /// Any edit re-evaluates whether Next is usable and hides the last error message.
        /// </summary>
        public void EdtPasswordChange()
        {
            btnNext.interactable = (InfoCheck() == 0);

            if (txtErrorMsg != null)
            {
                txtErrorMsg.gameObject.SetActive(false);
            }
        }

        public void EdtCheckCodeChange()
        {
            btnNext.interactable = (InfoCheck() == 0);

            if (txtErrorMsg != null)
            {
                txtErrorMsg.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns the string id of the first missing input, or 0 when the inputs are complete.
        /// Example: password "abc" with the check-code panel active and an empty code returns
        /// EI_REQ_INPUT_CHECK_CODE; with the panel hidden it returns 0. activeInHierarchy means an
        /// inactive parent also counts as hidden.
        /// </summary>
        private uint InfoCheck()
        {
            string strPassword = edtPassWord.text;
            if (strPassword == "")
            {
                return (uint)ND.ERROR_STR_ID.EI_REQ_INPUT_PASSWORD;
            }
            if (rtfCheckCodePanel.gameObject.activeInHierarchy == true)
            {
                if (edtCheckCode.text == "")
                {
                    return (uint)ND.ERROR_STR_ID.EI_REQ_INPUT_CHECK_CODE;
                }
            }

            return 0;
        }

        /// <summary>
        /// Toggles between masked and plain input and swaps the icon; the text is cleared here and
        /// written back by Update on the next frame using m_StrTempPasswordInfo. Nothing happens if
        /// any of the four references is null.
        /// </summary>
        public void BtnHidePasswordClick()
        {
            if (edtPassWord != null && imgHidePassword != null && showPasswordSprite != null && hidePassportSprite != null)
            {
                if (edtPassWord.contentType == InputField.ContentType.Standard)
                {
                    edtPassWord.contentType = InputField.ContentType.Password;
                    imgHidePassword.sprite = hidePassportSprite;
                }
                else
                {
                    edtPassWord.contentType = InputField.ContentType.Standard;
                    imgHidePassword.sprite = showPasswordSprite;
                }
                m_BChangingPwContentType = true;
                m_StrTempPasswordInfo = edtPassWord.text;
                edtPassWord.text = "";
            }
        }

        /// <summary>
        /// Shows the panel only when the singleton holds image bytes, otherwise hides it. Clearing
        /// the code input also re-runs EdtCheckCodeChange, which disables Next until a new code is
        /// typed.
        /// </summary>
        private void ReflashCheckCodeImg()
        {
            if (Singleton<PassPort99Login>.Instance.checkCodeImageBytes != null)
            {
                ShowCheckCodePanel(true);

                edtCheckCode.text = "";
                EdtCheckCodeChange();

                // The initial size comes from riCheckImg's size delta, but Texture2D.LoadImage
                // resizes the texture to the decoded image's dimensions.
                if (m_Tex2DCheckImg == null)
                {
                    RectTransform rtf = riCheckImg.gameObject.GetComponent<RectTransform>();
                    m_Tex2DCheckImg = new Texture2D((int)rtf.sizeDelta.x, (int)rtf.sizeDelta.y);
                    riCheckImg.texture = m_Tex2DCheckImg;
                }
                m_Tex2DCheckImg.LoadImage(Singleton<PassPort99Login>.Instance.checkCodeImageBytes);
            }
            else
            {
                ShowCheckCodePanel(false);
            }
        }

        /// <summary>
        /// Starts a new check-code fetch behind the image's own wait lock; Update calls
        /// OnReflashCheckCodeFinish when it stops.
        /// </summary>
        public void BtnReflashCheckCode()
        {
            if (ctrlWaitLockReflashImg != null)
            {
                ctrlWaitLockReflashImg.ShowMsg("", "", new GuiCommonDlg.CommonDlgCallBack(OnReflashCheckCodeFail), 20.0f, 1.0f);
            }
            Singleton<PassPort99Login>.Instance.StartGetCheckCodeThread();
            m_BDoingReflashCheckCode = true;
        }

        /// <summary>
        /// Success loads the new image. ResultMsg "20005" or an empty ResultMsg triggers a silent
        /// re-initialisation, which hides the panel first and reloads the image if it succeeds. An
        /// exception goes to the network dialogs; any other ResultMsg is shown in an Ok/Cancel
        /// prompt whose Ok fetches again.
        /// </summary>
        private void OnReflashCheckCodeFinish()
        {
            if (ctrlWaitLockReflashImg != null)
            {
                ctrlWaitLockReflashImg.Close(false);
            }

            if (Singleton<PassPort99Login>.Instance.GetCheckCodeResult == true)
            {
                ReflashCheckCodeImg();
            }
            else
            {
                if (Singleton<PassPort99Login>.Instance.ResultMsg == "20005"  || Singleton<PassPort99Login>.Instance.ResultMsg.Trim() == "")
                {
                    DoInitLogin(false);
                }
                else
                {
                    if (Singleton<PassPort99Login>.Instance.IsException == true)
                    {
                        OnReflashCheckCodeFail(GuiCommonDlg.EnumCommonDlgResult.Ok);
                        return;
                    }

                    GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(Singleton<PassPort99Login>.Instance.ResultMsg,
                        new GuiCommonDlg.CommonDlgCallBack(OnReflashCheckCodeFailWhenNetworkOpen),
                        "",
                        Singleton<GameContents>.Instance.strDefConfig.GetStrById(10264),
                        Singleton<GameContents>.Instance.strDefConfig.GetStrById(10265));
                }
            }
        }

        /// <summary>
        /// Keeps the dialog visible; in both branches an Ok eventually leads back to
        /// BtnReflashCheckCode.
        /// </summary>
        private void OnReflashCheckCodeFail(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (Application.internetReachability == (NetworkReachability.NotReachable))
            {
                GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(
                   Singleton<GameContents>.Instance.strDefConfig.GetStrById(10266),
                   new GuiCommonDlg.CommonDlgCallBack(OnReflashCheckCodeFailWhenNetworkClose),
                   "",
                   Singleton<GameContents>.Instance.strDefConfig.GetStrById(10253),
                   Singleton<GameContents>.Instance.strDefConfig.GetStrById(10254)
                   );
            }
            else//超时
            {
                GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(
                   Singleton<GameContents>.Instance.strDefConfig.GetStrById(10263),
                   new GuiCommonDlg.CommonDlgCallBack(OnReflashCheckCodeFailWhenNetworkOpen),
                   "",
                   Singleton<GameContents>.Instance.strDefConfig.GetStrById(10264),
                   Singleton<GameContents>.Instance.strDefConfig.GetStrById(10265)
                   );
            }
        }

        /// <summary>
        /// As in the login variant, a non-Ok result leaves the dialog as it is.
        /// </summary>
        private void OnReflashCheckCodeFailWhenNetworkClose(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
            {
                CppInterface.CppInfoGetter.OpenSystemSetDlg();
                GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10263),
                    new GuiCommonDlg.CommonDlgCallBack(OnReflashCheckCodeFailWhenNetworkOpen),
                    "",
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10264),
                    Singleton<GameContents>.Instance.strDefConfig.GetStrById(10265)
                    );
            }

        }

        private void OnReflashCheckCodeFailWhenNetworkOpen(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
            {
                BtnReflashCheckCode();
            }
        }

        public void OnBtnForgetPassword()
        {
            ND.ShowInstructionDlg((int)(ND.EMU_INSTRUCTION_TYPES.EIT_RETRIEVE_PASSWORD));
        }

        /// <summary>
        /// With sizes check-code 80, top 200 and tip 40, the content height becomes 320 when shown
        /// and 240 when hidden. The tip text is toggled even when the layout references are null.
        /// </summary>
        private void ShowCheckCodePanel(bool bShow)
        {
            if (rtfCheckCodePanel != null && leContentPanel != null && rtfTopPanel != null && rtfTipPanel != null)
            {
                rtfCheckCodePanel.gameObject.SetActive(bShow);

                if (bShow == true)
                {
                    leContentPanel.preferredHeight = rtfCheckCodePanel.sizeDelta.y + rtfTopPanel.sizeDelta.y + rtfTipPanel.sizeDelta.y;
                }
                else
                {
                    leContentPanel.preferredHeight = rtfTopPanel.sizeDelta.y + rtfTipPanel.sizeDelta.y;
                }
            }
            if (txtCheckCodeTip != null)
            {
                txtCheckCodeTip.gameObject.SetActive(bShow);
            }
        }

        /// <summary>
        /// The message stays visible until the next edit of either input or the next Show.
        /// </summary>
        private void ShowErrorMsg(string strMsg)
        {
            if (txtErrorMsg != null)
            {
                txtErrorMsg.gameObject.SetActive(true);
                txtErrorMsg.text = strMsg;
            }
        }
    }
}
