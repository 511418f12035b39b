/*
 * Shows the progress of a package download that runs on a separate thread and installs the file
 * once it completes. StartDownPackage resets the view and starts DownAsset on a new thread. The
 * progress callback only stores the byte counts in two fields. OnUpdate turns those counts into
 * the slider value and the percentage text, and handles completion and errors.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Net;
using System.Threading;
using ProtoBuf;



namespace MyGUI.CommonDlg
{
    public class AutoUpdateProcessWnd : GUIBaseWindow
    {
        public Slider m_nSlider;
        public Text m_nProcessText;
        public Button btnPause;
        private long mFileLength = 0;
        private long mCount = 0;
        private string m_strFileName;
        public void Start()
        {
            btnPause.onClick.AddListener(onStop);
        }

        public  void StartDownPackage(string strFileName) {
            PackageManager.Instance.InitDown();
            gameObject.SetActive(true);
            m_strFileName = strFileName;
            m_nProcessText.text = "";
            m_nSlider.value = 0;
            Thread thread = new Thread(DownAsset);
            thread.Start(m_strFileName);
        }

        private void DownAsset(object obj)
        {
            string strFileName = obj.ToString();
            PackageManager.Instance.DownPackage(strFileName, showPercentage);
        }

        public void onStop()
        {
            // During a forced update, stopping quits the app; otherwise the download is stopped
            // and the window is hidden.
            if (PackageManager.Instance.m_bForceUpdate) {
                Application.Quit();
            }
            else
            {
                PackageManager.Instance.onStop();
                gameObject.SetActive(false);
            }
        }

        private void showPercentage(long count,long FileLength)
        {
            mFileLength = FileLength;
            mCount = count;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            // Progress is drawn only while 0 < count <= length: 5,000 of 20,000 bytes gives 0.25
            // and shows 25%. Reaching exactly 1 hides the window, installs the file and returns.
            if (mCount <= mFileLength && mCount > 0)
            {
                float fPro = ((float)mCount / (float)mFileLength);
                if (fPro != m_nSlider.value)
                {
                    m_nSlider.value = fPro;
                    if (fPro == 1)
                    {
                        gameObject.SetActive(false);
                        PlatFormFunc.installApk(m_strFileName);
                        return;
                    }
                }
            }
            // A timeout shows a message and hides the window; other non-success statuses are only
            // logged, and the window stays up.
            if (PackageManager.Instance.Status != WebExceptionStatus.Success) {
                if (PackageManager.Instance.Status == WebExceptionStatus.Timeout)
                {
                    ND.ADD_MSG("下载超时，请检查网络后在试吧");
                    gameObject.SetActive(false);
                }
                LogModule.LogDebug("下载错误:{0}", PackageManager.Instance.Status);

            }
            else {
                m_nProcessText.text = m_nSlider.value*100 + "%";
            }


        }
    }
}
