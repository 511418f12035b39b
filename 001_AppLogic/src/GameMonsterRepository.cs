using UnityEngine;

/// <summary>The pet window's storage panel: the bag and the NPC storage side by side.</summary>
public class GameMonsterRepository : MonoBehaviour
{
    public void Init()
    {
    }

    public void Leave()
    {
    }

    public void FlushNetwork(GameMonsterPackageMain.NoticeInfo info)
    {
    }
}
