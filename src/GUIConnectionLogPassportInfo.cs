/*
 * Shows the current passport in the connection log header and opens or closes the dropdown of
 * other bound passports, swapping the up and down arrows to match. Init sets the arrows from the
 * bound passport count. Click does nothing unless more than one passport is bound, and it reports
 * through onClicked whether the list ended up closed.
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

public class GUIConnectionLogPassportInfo :MonoBehaviour
{
    public delegate void OnClickDele(bool listClosed);

    /// <summary>
    /// Receives true when the click closed the list and false when it opened it.
    /// </summary>
    public OnClickDele onClicked;

    [HideInInspector]
    public Text txtCurrPassportInfo;

    [HideInInspector]
    public GuiPassportHead guiHead;

    [HideInInspector]
    public Image imgArrowUp;

    [HideInInspector]
    public Image imgArrowDown;

    [HideInInspector]
    public Transform ftPassportList;

    public void Init()
    {
        bool bHaveMoreThanOnePassport = PassportInfoMgr.Instance.GetBingPassportCount() > 1;

        imgArrowDown.gameObject.SetActive(bHaveMoreThanOnePassport);
        imgArrowUp.gameObject.SetActive(false);
    }

    public void SetCurrPassportInfo(CppMsgPassportInfo info)
    {
        txtCurrPassportInfo.text = PassportInfoMgr.TransForShow(info.passportName);
        if (guiHead != null)
        {
            guiHead.SetPassportInfo(info);
        }
    }

    public void Click()
    {
        if (PassportInfoMgr.Instance.GetBingPassportCount() <= 1)
        {
            return;
        }
        if (ftPassportList != null)
        {
            ftPassportList.gameObject.SetActive(!ftPassportList.gameObject.activeInHierarchy);
            imgArrowUp.gameObject.SetActive(ftPassportList.gameObject.activeInHierarchy);
            imgArrowDown.gameObject.SetActive(!ftPassportList.gameObject.activeInHierarchy);
            if (onClicked != null)
            {
                onClicked(!ftPassportList.gameObject.activeInHierarchy);
            }   
        }
    }
    public void HidePassportList()
    {
        // Calls Click so the arrows and onClicked stay in step with the list, and does nothing
        // while the list is already hidden.
        if (ftPassportList.gameObject.activeInHierarchy)
        {
            Click();
        }
    }
}
