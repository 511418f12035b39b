using UnityEngine;

/// <summary>One equipment slot of the player sheet.</summary>
public class WndEquipGrid : MonoBehaviour
{
    public void Flush(Item item, uint nPosition)
    {
    }
}
