using GameLogic.LogicObj;
using UnityEngine;

/// <summary>The list of a social group.</summary>
public class SocialContactListGroupCtrler : MonoBehaviour
{
    public void Add(Contact data)
    {
    }

    public void SetOnlineState(Contact data)
    {
    }

    public int GetTotalNum()
    {
        return 0;
    }

    public int GetOnlineNum()
    {
        return 0;
    }

    public void Show(bool bShow)
    {
    }

    public void ClearOldData()
    {
    }
}
