/*
 * Builds the app's screen and runs its windows. Awake creates the node layout and fixed panels,
 * initialises the managers, starts the version check and shows InfoDlg. Update pumps both networks
 * every frame. There are two groups of windows, each in its own array indexed by its enum: the
 * main windows, and the common windows shown over them. A window is created from its prefab the
 * first time it is shown, and each group shows one window at a time. The static methods go through
 * the instance that Awake stores, so Awake must run before any of them.
 */
using System.Collections.Generic;
using UnityEngine;
using CppMsg;

namespace AppLogic
{
    /// <summary>
    /// The start component: sets the app up, pumps its network and keeps its windows, one instance
    /// per window member, created from the window's prefab on first show.
    /// </summary>
    public class AppMainScene : MonoBehaviour
    {
        /// <summary>
        /// Each member indexes m_Dlgs and m_DlgReturns. MaxIndex is both the array length and the
        /// "none" value, so new members must go before it.
        /// </summary>
        public enum EnumSubDlg
        {
            InfoDlg = 0,
            LoginDlg,
            PassportListDlg,
            PassportUnbindDlg,
            ConnectionLogDlg,
            AppLoginDlg2,
            NovelReaderDlg,
            GameChooseServerVersion,
            GameChooseServerSection,
            GameMainDlg,
            GameMarketDlg,
            GameChatDlg,
            GamePlayerDlg,
            GameMonsterPackageMain,
            WndBrooder,
            MonsterMergeDlg,
            GamePigeonDlg,
            MaxIndex,
        }

        /// <summary>
        /// Indexes m_AppCommonDlgs and m_AppCommonDlgReturns the same way, with MaxIndex as the
        /// length and "none".
        /// </summary>
        public enum EnumSubDlgAppCommon
        {
            MyScore = 0,
            ScoreMall,
            NoticeInfoDlg,
            SafetyNoticeDlg,
            SettingsDlg,
            AutoUpdateProcessDlg,
            MaxIndex,
        }

        // Splits the key from the value in the "key<split>value" entries of CppMsgStrInfo.infos.
        public const string KEYVALUE_SPLICT_STR = "=";

        // The common window shown over the current window; MaxIndex when none is.
        public static EnumSubDlgAppCommon CurrShowDlgAppCommon = EnumSubDlgAppCommon.MaxIndex;

        /// <summary>
        /// Awake loads these two prefabs and skips either one that fails to load.
        /// </summary>
        const string strCommonDlgPrefab = "Prefab/GUI/AppMainScene/Common/CommonDlg.prefab";
        const string strTopPanelPrefab = "Prefab/GUI/AppMainScene/Common/MainTopPanel.prefab";

        // The prefab of each window. A member with no prefab here names a window that is not part
        // of this build.
        static readonly Dictionary<EnumSubDlg, string> m_DlgPrefabs = new Dictionary<EnumSubDlg, string>
        {
            { EnumSubDlg.InfoDlg, "Prefab/GUI/AppMainScene/Info/InfoDlg.prefab" },
            { EnumSubDlg.AppLoginDlg2, "Prefab/GUI/AppMainScene/Login/AppLoginDlg2.prefab" },
            { EnumSubDlg.PassportUnbindDlg, "Prefab/GUI/AppMainScene/Passport/PassportUnbindDlg.prefab" },
            { EnumSubDlg.ConnectionLogDlg, "Prefab/GUI/AppMainScene/AppConnectionLog/AppConnectionLogDlg.prefab" },
            { EnumSubDlg.NovelReaderDlg, "Prefab/GUI/Novel/NovelReaderDlg.prefab" },
            { EnumSubDlg.GameChooseServerVersion, "Prefab/GUI/AppMainScene/MyGame/ServerDialogStep1b.prefab" },
            { EnumSubDlg.GameMainDlg, "Prefab/GUI/Game/GameMainDlg.prefab" },
            { EnumSubDlg.GameMarketDlg, "Prefab/GUI/Market/BoothDlg.prefab" },
            { EnumSubDlg.GamePlayerDlg, "Prefab/GUI/WndPlayer/WndPlayer.prefab" },
            { EnumSubDlg.GameMonsterPackageMain, "Prefab/GUI/MonsterBackpackAndRepository/GameMonsterPackageMain.prefab" },
            { EnumSubDlg.WndBrooder, "Prefab/GUI/MonsterBackpackAndRepository/WndBrooder.prefab" },
            { EnumSubDlg.MonsterMergeDlg, "Prefab/GUI/MonsterMerge/MonsterMergeDlg.prefab" },
            { EnumSubDlg.GamePigeonDlg, "Prefab/GUI/Game/GamePigeonDlg.prefab" },
        };

        /// <summary>
        /// Members with no entry here, such as NoticeInfoDlg and SettingsDlg, get a null window, so
        /// ShowAppCommonDlg does nothing for them.
        /// </summary>
        static readonly Dictionary<EnumSubDlgAppCommon, string> m_AppCommonDlgPrefabs = new Dictionary<EnumSubDlgAppCommon, string>
        {
            { EnumSubDlgAppCommon.SafetyNoticeDlg, "Prefab/GUI/AppMainScene/SafetyNotice/SafetyNoticeDlg.prefab" },
            { EnumSubDlgAppCommon.AutoUpdateProcessDlg, "Prefab/GUI/AppMainScene/Common/AutoUpdateProcessWnd.prefab" },
            { EnumSubDlgAppCommon.MyScore, "Prefab/GUI/ScoreMall/MyScore.prefab" },
            { EnumSubDlgAppCommon.ScoreMall, "Prefab/GUI/ScoreMall/ScoreMall.prefab" },
        };

        /// <summary>
        /// ShowDlg, ShowAppCommonDlg, ReturnFrom and GetOrCreate read this without a null check.
        /// GetDlg and GetAppCommonDlg return null while it is unset.
        /// </summary>
        static AppMainScene m_Instance;

        Transform m_DlgRoot;
        Transform m_AppCommonDlgRoot;
        /// <summary>
        /// A slot stays null until the window is first shown. If creation fails it stays null, so
        /// the next show tries to create it again.
        /// </summary>
        GUIBaseWindow[] m_Dlgs = new GUIBaseWindow[(int)EnumSubDlg.MaxIndex];
        /// <summary>
        /// Return slots start at member 0, InfoDlg. Only a show with bIsReturn false overwrites
        /// one.
        /// </summary>
        EnumSubDlg[] m_DlgReturns = new EnumSubDlg[(int)EnumSubDlg.MaxIndex];
        GUIBaseWindow[] m_AppCommonDlgs = new GUIBaseWindow[(int)EnumSubDlgAppCommon.MaxIndex];
        /// <summary>
        /// Unset slots here hold member 0, MyScore.
        /// </summary>
        EnumSubDlgAppCommon[] m_AppCommonDlgReturns = new EnumSubDlgAppCommon[(int)EnumSubDlgAppCommon.MaxIndex];
        /// <summary>
        /// MaxIndex means nothing is shown yet, so the first ShowDlg calls Leave on no window.
        /// </summary>
        EnumSubDlg m_CurrShowDlg = EnumSubDlg.MaxIndex;

        void Awake()
        {
            m_Instance = this;
            // The static field outlives this component, so it is reset to start with no common
            // window.
            CurrShowDlgAppCommon = EnumSubDlgAppCommon.MaxIndex;

            // Windows first, the common windows over them, the common dialogs over all.
            m_DlgRoot = AddNode("Dlgs");
            m_AppCommonDlgRoot = AddNode("AppCommonDlgs");
            // A prefab that fails to load leaves the top panel out and nothing else changes.
            GameObject topPanelPrefab = ResManager.LoadAsset<GameObject>(strTopPanelPrefab);
            if (topPanelPrefab != null)
            {
                GameObject topPanel = GameObject.Instantiate(topPanelPrefab);
                topPanel.transform.SetParent(transform);
            }
            GameObject commonDlgPrefab = ResManager.LoadAsset<GameObject>(strCommonDlgPrefab);
            if (commonDlgPrefab != null)
            {
                GameObject commonDlg = GameObject.Instantiate(commonDlgPrefab);
                commonDlg.transform.SetParent(transform);
            }

            // The managers are initialised here, and Update, which reads their networks, runs only
            // after Awake.
            Singleton<AppManager>.Instance.Init();
            Singleton<GameManager>.Instance.Init();
            gameObject.AddComponent<GUIConnectServer>();
            // The app checks for a newer version of itself at start.
            StartCoroutine(Singleton<PackageManager>.Instance.CheckVersion());

            // This runs last because ShowDlg needs m_Instance and m_DlgRoot to be set. InfoDlg's
            // return target becomes InfoDlg.
            ShowDlg(EnumSubDlg.InfoDlg);
        }

        void Update()
        {
            Singleton<AppManager>.Instance.appNetwork.Update();
            Singleton<GameManager>.Instance.gameNetwork.Update();
        }

        /// <summary>
        /// Creates an empty child. Call order sets sibling order, and later UI siblings draw over
        /// earlier ones.
        /// </summary>
        Transform AddNode(string strName)
        {
            GameObject node = new GameObject(strName);
            node.transform.SetParent(transform);
            return node.transform;
        }

        /// <summary>
        /// Shows a window in place of the current one: Leave on the window left, then Init and
        /// Flush on the one shown. returnDlg is remembered as its return target unless bIsReturn.
        /// </summary>
        public static void ShowDlg(EnumSubDlg dlg, CppMsgStrInfo info = null, EnumSubDlg returnDlg = EnumSubDlg.InfoDlg, bool bIsReturn = false)
        {
            // A window with no prefab returns here, and the current window stays as it is.
            GUIBaseWindow wnd = GetOrCreate(dlg);
            if (wnd == null)
            {
                return;
            }

            AppMainScene scene = m_Instance;
            // Showing the window already shown skips Leave, but Init and Flush still run on it
            // again.
            if (scene.m_CurrShowDlg != dlg && scene.m_CurrShowDlg != EnumSubDlg.MaxIndex)
            {
                LeaveWindow(scene.m_Dlgs[(int)scene.m_CurrShowDlg]);
            }
            scene.m_CurrShowDlg = dlg;
            // A return keeps the target recorded earlier. Example: A shows B with target A, and
            // ReturnFrom(B) shows A with bIsReturn true, so A still returns to its own target.
            if (!bIsReturn)
            {
                scene.m_DlgReturns[(int)dlg] = returnDlg;
            }
            // The window is activated before Init, so Init runs on an active object.
            ShowWindow(wnd, info, bIsReturn);
        }

        /// <summary>
        /// Shows a common window over the current window, in place of the common window shown.
        /// </summary>
        public static void ShowAppCommonDlg(EnumSubDlgAppCommon dlg, CppMsgStrInfo info, EnumSubDlgAppCommon returnDlg, bool bIsReturn)
        {
            GUIBaseWindow wnd = GetOrCreate(dlg);
            if (wnd == null)
            {
                return;
            }

            AppMainScene scene = m_Instance;
            // Only the previous common window is left. The main window stays active underneath.
            if (CurrShowDlgAppCommon != dlg && CurrShowDlgAppCommon != EnumSubDlgAppCommon.MaxIndex)
            {
                LeaveWindow(scene.m_AppCommonDlgs[(int)CurrShowDlgAppCommon]);
            }
            CurrShowDlgAppCommon = dlg;
            if (!bIsReturn)
            {
                scene.m_AppCommonDlgReturns[(int)dlg] = returnDlg;
            }
            ShowWindow(wnd, info, bIsReturn);
        }

        /// <summary>
        /// The window of a member, or null while it has not been shown.
        /// </summary>
        public static GUIBaseWindow GetDlg(EnumSubDlg dlg)
        {
            // MaxIndex would be out of range, and callers pass CurrShowDlgAppCommon, which is
            // MaxIndex while no common window is shown.
            if (m_Instance == null || dlg == EnumSubDlg.MaxIndex)
            {
                return null;
            }
            return m_Instance.m_Dlgs[(int)dlg];
        }

        public static GUIBaseWindow GetAppCommonDlg(EnumSubDlgAppCommon dlg)
        {
            if (m_Instance == null || dlg == EnumSubDlgAppCommon.MaxIndex)
            {
                return null;
            }
            return m_Instance.m_AppCommonDlgs[(int)dlg];
        }

        /// <summary>
        /// Goes back from a window to its return target. A common window with no target closes;
        /// a window with no target (MaxIndex) stays.
        /// </summary>
        public static void ReturnFrom(GUIBaseWindow wnd)
        {
            AppMainScene scene = m_Instance;
            // Common windows are searched first. A window found in neither array makes both
            // lookups -1, and nothing happens.
            int nIndex = System.Array.IndexOf(scene.m_AppCommonDlgs, wnd);
            if (nIndex >= 0)
            {
                EnumSubDlgAppCommon returnDlg = scene.m_AppCommonDlgReturns[nIndex];
                // A MaxIndex target, as the notices button passes, closes the common window and
                // uncovers the main window.
                if (returnDlg == EnumSubDlgAppCommon.MaxIndex)
                {
                    LeaveWindow(wnd);
                    CurrShowDlgAppCommon = EnumSubDlgAppCommon.MaxIndex;
                }
                else
                {
                    // bIsReturn true keeps the target window's own return slot unchanged.
                    ShowAppCommonDlg(returnDlg, null, EnumSubDlgAppCommon.MaxIndex, true);
                }
                return;
            }

            nIndex = System.Array.IndexOf(scene.m_Dlgs, wnd);
            // With the default target, going back from InfoDlg reshows InfoDlg, and Init and Flush
            // run again.
            if (nIndex >= 0 && scene.m_DlgReturns[nIndex] != EnumSubDlg.MaxIndex)
            {
                ShowDlg(scene.m_DlgReturns[nIndex], null, EnumSubDlg.InfoDlg, true);
            }
        }

        /// <summary>
        /// Leave runs while the window is still active, and the window is deactivated afterwards.
        /// </summary>
        static void LeaveWindow(GUIBaseWindow wnd)
        {
            wnd.Leave();
            wnd.gameObject.SetActive(false);
        }

        static void ShowWindow(GUIBaseWindow wnd, CppMsgStrInfo info, bool bIsReturn)
        {
            wnd.gameObject.SetActive(true);
            wnd.Init(info, bIsReturn);
            wnd.Flush();
        }

        /// <summary>
        /// TryGetValue leaves strPath null when there is no entry. CreateWindow then returns null
        /// and logs, and it does so again on each later call.
        /// </summary>
        static GUIBaseWindow GetOrCreate(EnumSubDlg dlg)
        {
            AppMainScene scene = m_Instance;
            if (scene.m_Dlgs[(int)dlg] == null)
            {
                string strPath;
                m_DlgPrefabs.TryGetValue(dlg, out strPath);
                scene.m_Dlgs[(int)dlg] = scene.CreateWindow(dlg.ToString(), strPath, scene.m_DlgRoot);
            }
            return scene.m_Dlgs[(int)dlg];
        }

        static GUIBaseWindow GetOrCreate(EnumSubDlgAppCommon dlg)
        {
            AppMainScene scene = m_Instance;
            if (scene.m_AppCommonDlgs[(int)dlg] == null)
            {
                string strPath;
                m_AppCommonDlgPrefabs.TryGetValue(dlg, out strPath);
                scene.m_AppCommonDlgs[(int)dlg] = scene.CreateWindow(dlg.ToString(), strPath, scene.m_AppCommonDlgRoot);
            }
            return scene.m_AppCommonDlgs[(int)dlg];
        }

        // Creates a window, hidden, from its prefab; null with a log line when its window is not
        // part of this build.
        GUIBaseWindow CreateWindow(string strDlg, string strPath, Transform parent)
        {
            // A null path skips loading, so a window with no entry reaches the warning below.
            GameObject prefab = strPath == null ? null : ResManager.LoadAsset<GameObject>(strPath);
            // A prefab that loads but has no GUIBaseWindow counts as not part of the build too.
            GUIBaseWindow wnd = prefab == null ? null : prefab.GetComponent<GUIBaseWindow>();
            if (wnd == null)
            {
                LogModule.Warn("Window {0} is not part of this build", strDlg);
                return null;
            }

            GameObject go = GameObject.Instantiate(prefab);
            // The copy stays hidden until ShowWindow activates it.
            go.SetActive(false);
            go.transform.SetParent(parent);
            // Returns the copy's component, not the prefab's, so the arrays hold live instances.
            return go.GetComponent<GUIBaseWindow>();
        }
    }
}
