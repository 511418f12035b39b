using System.Collections.Generic;
using System.Text;
using GameLogic.LogicObj;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>The hero's enemies to choose one from, for a pigeon's link: one line an enemy, numbered from 1.</summary>
public class WndEnemy : MonoBehaviour
{
    public UnityAction onSelectAction;
    public Text txtEnemies;

    private List<Enemy> m_Enemies = new List<Enemy>();
    private Enemy m_Current;

    public void Flush()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        m_Current = null;
        m_Enemies = Singleton<GameManager>.Instance.enemyData.enemies;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < m_Enemies.Count; i++)
        {
            sb.AppendLine(string.Format("{0}. {1}", i + 1, m_Enemies[i].szName));
        }
        txtEnemies.text = sb.ToString();
    }

    /// <summary>A tap on the enemy of that line.</summary>
    public void SelectEnemy(int nLine)
    {
        m_Current = nLine >= 1 && nLine <= m_Enemies.Count ? m_Enemies[nLine - 1] : null;
        if (onSelectAction != null)
        {
            onSelectAction.Invoke();
        }
    }

    public SocialDataBase GetCurrent()
    {
        return m_Current;
    }
}
