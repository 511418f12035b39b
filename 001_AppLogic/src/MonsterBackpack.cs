using UnityEngine;

/// <summary>The pet window's bag panel.</summary>
public class MonsterBackpack : MonoBehaviour
{
    public void Init(CppMsg.CppMsgStrInfo initInfo, bool bIsReturn)
    {
    }

    public void FlushNetwork(GameMonsterPackageMain.NoticeInfo info)
    {
    }
}
