using System.Collections.Generic;
using GameLogic.LogicObj;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The list of the enemies group: one line per enemy with its online state; shown while the group
/// is expanded.
/// </summary>
public class SocialEnemyListGroupCtrler : MonoBehaviour
{
    public Text txtMembers;
    private List<Enemy> m_Enemies = new List<Enemy>();

    public void Add(Enemy data)
    {
        m_Enemies.Add(data);
        Flush();
    }

    public void SetOnlineState(Enemy data)
    {
        Enemy enemy = m_Enemies.Find(c => c.id == data.id);
        if (enemy != null)
        {
            enemy.bFlagOnline = data.bFlagOnline;
        }
        Flush();
    }

    public int GetTotalNum()
    {
        return m_Enemies.Count;
    }

    public int GetOnlineNum()
    {
        return m_Enemies.FindAll(c => c.bFlagOnline).Count;
    }

    public void Show(bool bShow)
    {
        gameObject.SetActive(bShow);
    }

    public void ClearOldData()
    {
        m_Enemies.Clear();
        Flush();
    }

    private void Flush()
    {
        List<string> lines = m_Enemies.ConvertAll(c => string.Format(ND.GET_STR(c.bFlagOnline ? 31230u : 31231u), c.szName));
        txtMembers.text = string.Join("\n", lines);
    }
}
