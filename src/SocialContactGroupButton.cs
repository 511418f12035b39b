/*
 * Defines a shared base that keeps online and total counts and writes them to two text fields. It
 * also defines a contact group header that feeds contacts into a list controller and keeps those
 * counts in step with it. Clicking the header expands or collapses the list, with two arrow images
 * showing the state.
 */
using GameLogic;
using GameLogic.LogicObj;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class SocialGroupButtonBase : MonoBehaviour
{
    public Text onlineNum;
    public Text totalNum;
    public GameObject arrow1;
    public GameObject arrow2;
    protected bool isShowing = false;
    protected int online = 0;
    protected int total = 0;

    protected virtual void Refresh()
    {
        onlineNum.text = online.ToString();
        totalNum.text = total.ToString();
    }
};

public class SocialContactGroupButton : SocialGroupButtonBase
{
    public SocialContactListGroupCtrler listController;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Add(Contact contactData)
    {
        listController.Add(contactData);
        total = listController.GetTotalNum();
        // Online rises by one per online contact added, while total is read back from the
        // controller; ChangeOnlineState later replaces online with the controller's own count.
        if (contactData.bOnline)
            online++;
        Refresh();
        listController.SetOnlineState(contactData);
    }

    public void ChangeOnlineState(Contact contactData)
    {
        listController.SetOnlineState(contactData);
        RefreshOnlineNumState();
        Refresh();
    }

    public void RefreshOnlineNumState()
    {
        online = listController.GetOnlineNum();
    }

    public void ButtonClicked()
    {
        // Collapsed shows arrow1 and expanded shows arrow2; isShowing starts false, so the first
        // click expands.
        if (isShowing)
        {
            listController.Show(false);
            isShowing = false;
            arrow1.SetActive(true);
            arrow2.SetActive(false);
        }
        else
        {
            listController.Show(true);
            isShowing = true;
            arrow1.SetActive(false);
            arrow2.SetActive(true);
        }
    }

    public void ClearOldData()
    {
        online = 0;
        total = 0;
        listController.ClearOldData();
        Refresh();
    }
}
