using GameLogic.LogicObj;
using UnityEngine;
using UnityEngine.Events;

/// <summary>The hero's enemies to choose one from, for a pigeon's link.</summary>
public class WndEnemy : MonoBehaviour
{
    public UnityAction onSelectAction;

    public void Flush()
    {
    }

    public SocialDataBase GetCurrent()
    {
        return null;
    }
}
