using UnityEngine;

namespace AppLogic.MainScene.AppSafetyCheck
{
    /// <summary>
    /// The safety check state of each passport, kept in PlayerPrefs so that a mark lasts until the
    /// check runs.
    /// </summary>
    public class PassportExamDataManager : Singleton<PassportExamDataManager>
    {
        public const string NEED_CHECK_AGAIN_KEY = "PassportNeedCheckAgain_";

        /// <summary>
        /// Marks the passport so that its safety check runs again.
        /// </summary>
        public void SetNeedChecKAgain(string passport)
        {
            PlayerPrefs.SetInt(NEED_CHECK_AGAIN_KEY + passport, 1);
        }
    }
}
