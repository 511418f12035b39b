/*
 * Drives one row of the bound-passport list. It shows a passport's display name and head, shows a
 * tip when the passport is not enabled, picks a top, bottom or center background, and on click
 * asks the connection log dialog to switch to that passport. SetPassPortInfo must run before
 * ItemClick can do anything, since the stored passport starts null.
 */
using Base;
using CppMsg;
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using Network;
using CppInterface;
using MuGame;
using Base.Xml;
using GameLogic;
using AppLogic.MainScene.Common;
using AppLogic.MainScene.Passport;

namespace AppLogic.MainScene.SecretTool
{
    class GuiConnectionLogPassportListItem :MonoBehaviour
    {
        [HideInInspector]
        public Text txtPassportName;

        [HideInInspector]
        public Text txtUnValidTip;

        [HideInInspector]
        public GuiPassportHead guiHead;

        [HideInInspector]
        public Image imgBg;

        CppMsgPassportInfo m_infoPassport = null;

        public void SetPassPortInfo(CppMsgPassportInfo infoPassport)
        {
            txtPassportName.text = PassportInfoMgr.TransForShow(infoPassport.passportName);
            // The tip shows for every state other than PassportState_Enable, not only for the
            // unvalid state.
            txtUnValidTip.gameObject.SetActive(infoPassport.state == CppMsgPassportInfo.PassportState.PassportState_Enable ? false : true);
            guiHead.SetPassportInfo(infoPassport);
            m_infoPassport = infoPassport;
        }

        /// <summary>
        /// 设置背景图片 0 top 1 bottom 2 center
        /// </summary>
        /// <param name="nBgType"></param>
        public void SetBgPic(int nBgType)
        {
            Sprite spImg = null;

            if (nBgType == 0)
            {
                spImg = ResManager.LoadAssetMulti<Sprite>("Textures/Atlas/Common/ListItemTop.png");
            }
            else if (nBgType == 1)
            {
                spImg = ResManager.LoadAssetMulti<Sprite>("Textures/Atlas/Common/ListItemBottom.png");
            }
            else
            {
                // Any value other than 0 or 1 falls back to the center sprite.
                spImg = ResManager.LoadAssetMulti<Sprite>("Textures/Atlas/Common/ListItemCenter.png");

            }

            // If the sprite fails to load, the previous background is kept.
            if (spImg != null)
            {
                imgBg.sprite = spImg;
            }
        }

        public void ItemClick()
        {
            if (m_infoPassport == null)
            {
                return;
            }

            // Only unvalid passports are blocked here, so other non-enabled states can still be
            // chosen.
            if (m_infoPassport.state == CppMsgPassportInfo.PassportState.PassportState_UnValid)
            {

                return;
            }
            AppConnectionLogDlg.TempleChangeCurrPassport(m_infoPassport);
        }
    }
}
