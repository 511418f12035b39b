/*
 * Enemy group header built on SocialGroupButtonBase: it passes enemies to a list controller,
 * updates the online and total counts shown, and toggles the list's visibility and arrow images on
 * click.
 */
using GameLogic;
using GameLogic.LogicObj;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class SocialEnemyGroupButton : SocialGroupButtonBase
{
    public SocialEnemyListGroupCtrler listController;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Add(Enemy enemyData)
    {
        listController.Add(enemyData);
        total = listController.GetTotalNum();
        // Uses the enemy's bFlagOnline flag; online is counted locally here but recounted from the
        // controller in RefreshOnlineNumState.
        if (enemyData.bFlagOnline)
            online++;
        Refresh();
        listController.SetOnlineState(enemyData);
    }

    public void ChangeOnlineState(Enemy enemyData)
    {
        listController.SetOnlineState(enemyData);
        RefreshOnlineNumState();
        Refresh();
    }

    public void RefreshOnlineNumState()
    {
        online = listController.GetOnlineNum();
    }

    public void ButtonClicked()
    {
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
        // Counters are zeroed before Refresh, so the header shows 0 and 0 after clearing.
        online = 0;
        total = 0;
        listController.ClearOldData();
        Refresh();
    }
}
