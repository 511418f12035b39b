using UnityEngine;
using UnityEngine.UI;
using CppMsg;

namespace AppLogic.MainScene.Passport
{
    /// <summary>
    /// The avatar of a bound passport: its head picture, greyed while the passport is not enabled.
    /// </summary>
    public class GuiPassportHead : MonoBehaviour
    {
        public Image imgHead;

        public void SetPassportInfo(CppMsgPassportInfo info)
        {
            bool bEnable = info.state == CppMsgPassportInfo.PassportState.PassportState_Enable;
            imgHead.color = bEnable ? new Color(1f, 1f, 1f, 1f) : new Color(0.5f, 0.5f, 0.5f, 1f);
        }
    }
}
