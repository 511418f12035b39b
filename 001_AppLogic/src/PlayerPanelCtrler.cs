using UnityEngine;

/// <summary>The player sheet's avatar panel: the player's look and name.</summary>
public class PlayerPanelCtrler : MonoBehaviour
{
    public void SetState(bool bState)
    {
    }

    public void SetStat(bool bStat)
    {
    }

    public void FlushAvatar(uint dwLookFace)
    {
    }

    public void SetName(string strName)
    {
    }
}
