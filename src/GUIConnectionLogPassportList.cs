/*
 * Fills the dropdown with every bound passport except the current one, reusing a fixed pool of row
 * objects. The pool is built once from the template row plus clones, and the row height is read
 * from the template's LayoutElement. Each call hides all rows, shows one row per listed passport,
 * sets each row's background by its position, and sizes the list to the total height of the shown
 * rows.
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
using AppLogic.MainScene.SecretTool;
using AppLogic.MainScene.Passport;

/// <summary>
/// 登陆记录show出来的绑定角色列表
/// </summary>
public class GUIConnectionLogPassportList : MonoBehaviour
{
    [HideInInspector]
    public Transform ftListContent;

    [HideInInspector]
    public LayoutElement lePassportList;

    [HideInInspector]
    public RectTransform rtListItemTemp;

    /// <summary>
    /// 必须绑定多个博弈角色才显示，否则不显示。
    /// </summary>
    /// <param name="strIgnorePassport">忽略该角色（这里传的是当前角色）</param>
    public void AddInfoToList(string strIgnorePassport)
    {
        if (PassportInfoMgr.Instance.GetBingPassportCount() < 2)
        {
            // With fewer than two bound passports there is nothing to list, so the list collapses
            // to zero height.
            lePassportList.preferredHeight = 0;
            return;
        }
        int nMaxShowCount = Singleton<GameContents>.Instance.commonConfig.GetNValue("MaxBindPassportCount");

        if (nMaxShowCount <= 1)
        {
            return;
        }

        // 只创建一次
        if (ftScrollItemList == null)
        {
            // The current passport is skipped, so one slot fewer than the maximum is enough; for
            // example, a maximum of 4 gives 3 rows, which are the template and two clones.
            ftScrollItemList = new RectTransform[nMaxShowCount-1];
            ftScrollItemList[0] = rtListItemTemp;

            LayoutElement le=rtListItemTemp.gameObject.GetComponent<LayoutElement>();
            if (le != null)
            {
                // Without a LayoutElement on the template the height stays 0, and the list then
                // gets zero height.
                m_FItemHeight = le.preferredHeight;
            }
            

            for (int i = 1; i < ftScrollItemList.Length; i++)
            {
                GameObject goClone = GameObject.Instantiate(rtListItemTemp.gameObject);
                ftScrollItemList[i] = goClone.GetComponent<RectTransform>();
                ftScrollItemList[i].SetParent(ftListContent);
                ftScrollItemList[i].localScale = Vector3.one;
            }
        }


        for (int i = 0; i < ftScrollItemList.Length; i++)
        {
            ftScrollItemList[i].gameObject.SetActive(false);
        }

        float fAllHeight = 0;

        // i walks the bound passports and j counts the rows shown; the loop stops once the pool is
        // full, so any passports beyond that are not shown.
        for (int i = 0, j = 0; i < PassportInfoMgr.Instance.GetBingPassportCount() && j < ftScrollItemList.Length; i++)
        {
            if (PassportInfoMgr.Instance.GetInfo(i).passportName != strIgnorePassport)
            {
                ftScrollItemList[j].gameObject.SetActive(true);
                fAllHeight += m_FItemHeight;
                var itemComponent = ftScrollItemList[j].gameObject.GetComponent<GuiConnectionLogPassportListItem>();

                if (itemComponent != null)
                {
                    itemComponent.SetPassPortInfo(PassportInfoMgr.Instance.GetInfo(i));

                    if (j == 0)
                    {
                        itemComponent.SetBgPic(0);
                    }
                    else if (PassportInfoMgr.Instance.GetBingPassportCount() >= 2 && j == PassportInfoMgr.Instance.GetBingPassportCount() - 2)
                    {
                        itemComponent.SetBgPic(1);
                    }
                    else
                    {
                        itemComponent.SetBgPic(2);
                    }
                }
                j++;
            }


        }
        lePassportList.preferredHeight = fAllHeight;
    }

    RectTransform[] ftScrollItemList = null;

    float m_FItemHeight = 0;

}
