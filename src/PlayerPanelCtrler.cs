using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player sheet's avatar panel: the player's head (Textures/Avatar/&lt;avatar id&gt;.png), name, a state mark
/// and the stat part, which the sheet shows only for the hero's own sheet.
/// </summary>
public class PlayerPanelCtrler : MonoBehaviour
{
    public Image imgAvatar;
    public Text txtName;
    public GameObject stateMark;
    public GameObject statPanel;

    public void SetState(bool bState)
    {
        stateMark.SetActive(bState);
    }

    public void SetStat(bool bStat)
    {
        statPanel.SetActive(bStat);
    }

    public void FlushAvatar(uint dwLookFace)
    {
        imgAvatar.sprite = ResManager.LoadAssetMulti<Sprite>("Textures/Avatar/" + dwLookFace + ".png");
    }

    public void SetName(string strName)
    {
        txtName.text = strName;
    }
}
