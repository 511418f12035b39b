/*
 * Shows release notes fetched from a URL and lets the user update now, ignore the version or
 * close. The single instance set in Awake survives scene loads and is reached through Instance.
 * m_nFlag records which document is shown: 0 by default, and 1 when the resource document follows
 * the package one. BtnIgnore and BtnClose use it to decide whether a forced update blocks them and
 * whether the resource document comes next.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Diagnostics;
using AppLogic;


namespace MyGUI.CommonDlg
{
    public class AutoUpdateWnd : MonoBehaviour
    {
        private static AutoUpdateWnd m_instance;
        public static AutoUpdateWnd Instance
        {
            get { return m_instance; }
        }

        public Text TxtDocument;
        private int m_nFlag;

        public void Awake()
        {
            m_instance = this;
            DontDestroyOnLoad(this.gameObject);
        }

        public void ShowMsg(string strUrl,int nFlag = 0)
        {
            TxtDocument.text = "";
            gameObject.SetActive(true);
            m_nFlag = nFlag;
            StartCoroutine(GetDocument(strUrl));
        }

        IEnumerator GetDocument(string strDocumentUrl)
        {
            // The timestamp query makes each request URL distinct, so a cached copy is not
            // returned; on error the text stays empty.
            string finalUrl = strDocumentUrl + "?t=" + Stopwatch.GetTimestamp();
            WWW versionRemoteWWW = new WWW(finalUrl);
            yield return versionRemoteWWW;
            if (versionRemoteWWW.error != null)
            {
                LogModule.LogDebug("下载远程更新文档说明失败{0}！", versionRemoteWWW.error);
                versionRemoteWWW.Dispose();
            }
            else
            {
                TxtDocument.text = versionRemoteWWW.text;
                versionRemoteWWW.Dispose();


            }
        }

        public void Close()
        {

            gameObject.SetActive(false);
            // After hiding, the settings dialog, if present, is told to refresh.
            GUIBaseWindow setDlg = AppMainScene.GetAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.SettingsDlg);
            if (setDlg != null)
                setDlg.Flush();
        }

        /// <summary>
        /// Builds a path in the temporary cache from the bundle identifier, the remote version
        /// number and an .exe extension.
        /// </summary>
        private string GetFilePath()
        {
            string strpath = Base.PahtUtils.TemporaryCachePath();
            string strExt = ".exe";
            return strpath + "/" + Application.bundleIdentifier + PackageManager.Instance.m_BinVersionNumberRemote + strExt;
        }

        public void BtnUpdate()
        {
            // The window closes first. On a mobile data connection the user must confirm the
            // download, on a local network it starts at once, and with no reachability nothing
            // happens.
            Close();         
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {              
                ShowMessage();
            }
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {                           
                OnDown(GuiCommonDlg.EnumCommonDlgResult.Ok);
            }

        }

        public void ShowMessage()
        {
            MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(ND.GET_STR(30165u), OnDown,ND.GET_STR(10077u) , ND.GET_STR(30166u), ND.GET_STR(30167u)); //"点击确定进行更新（会产生流量）"  警告 继续 取消 
        }
        //更新
        private void OnDown(MyGUI.CommonDlg.GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
            {
                // installApk receives the package download URL, and the app quits right after.
                PlatFormFunc.installApk(PackageManager.Instance.m_strPackageDownUrl);
                Application.Quit();
            }
        }
        public void BtnIgnore()
        {
           
                // During a forced update, the package notes cannot be skipped and only a message
                // is shown. Otherwise the version is marked ignored for this flag. For the package
                // notes, the resource notes are then shown with flag 1 when ShowUpdateRes says so.
                if (PackageManager.Instance.m_bForceUpdate && m_nFlag == 0)
                {
                    ND.ADD_MSG(30168u);
                }
                else
                {
                    PackageManager.Instance.IgnoreVersion(m_nFlag);
                    if (m_nFlag == 0)
                    {
                        if (PackageManager.Instance.ShowUpdateRes())
                        {
                            GuiCommonDlg.Instance.dlgAudoUpdate.ShowMsg(PackageManager.Instance.m_strResDocumentUrl, 1);
                        }
                        else
                        {
                            Close();
                        }
                    }
                    else
                    {
                        Close();
                    }
                }
            
        }

        public void BtnClose()
        {
            // Same flow as BtnIgnore, except that nothing is marked as ignored.
            if (PackageManager.Instance.m_bForceUpdate && m_nFlag == 0)
            {
                ND.ADD_MSG(30168u);
            }
            else
            {
                if (m_nFlag == 0)
                {
                    if (PackageManager.Instance.ShowUpdateRes())
                    {
                        GuiCommonDlg.Instance.dlgAudoUpdate.ShowMsg(PackageManager.Instance.m_strResDocumentUrl, 1);
                    }
                    else
                    {
                        Close();
                    }
                }
                else
                {
                    Close();
                }

            }
        }

    }
}
