using GameLogic.LogicObj;
using UnityEngine;

/// <summary>The list of a social group.</summary>
public class SocialEnemyListGroupCtrler : MonoBehaviour
{
    public void Add(Enemy data)
    {
    }

    public void SetOnlineState(Enemy data)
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
