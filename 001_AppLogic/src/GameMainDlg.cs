using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's main window, where the login lands and the game windows return to: the hero's name, level
/// and money as the game server last sent them.
/// </summary>
public class GameMainDlg : GUIBaseWindow
{
    public Text txtHero;

    protected override void OnUpdate()
    {
        HeroData hero = Singleton<GameManager>.Instance.heroDataPool;
        txtHero.text = string.Format(ND.GET_STR(31100), hero.HeroName, hero.HeroUserInfo.ucLevel, hero.m_Money, hero.m_EMoney, hero.m_TokenMoney);
    }
}
