using Network.StructMsg;

namespace GameLogic.LogicObj
{
    /// <summary>A player in one of the hero's social lists.</summary>
    public class SocialDataBase
    {
        public uint id;
        public string szName;
    }

    public class Contact : SocialDataBase
    {
        public bool bOnline;
    }

    public class Enemy : SocialDataBase
    {
        public bool bFlagOnline;
    }
}

/// <summary>The hero's friends, as the game server sends them (MsgFriend).</summary>
public class FriendData
{
    public void AddData(MsgFriend.MsgStruct msg)
    {
    }

    public void UpdateOnlineFlag(MsgFriend.MsgStruct msg)
    {
    }
}

/// <summary>The hero's enemies, as the game server sends them (MsgFriend).</summary>
public class EnemyData
{
    private System.Collections.Generic.List<GameLogic.LogicObj.Enemy> m_Enemies = new System.Collections.Generic.List<GameLogic.LogicObj.Enemy>();

    public System.Collections.Generic.List<GameLogic.LogicObj.Enemy> GetEnemies()
    {
        return m_Enemies;
    }

    public void AddData(MsgFriend.MsgStruct msg)
    {
    }

    public void UpdateOnlineFlag(MsgFriend.MsgStruct msg, bool bOnline)
    {
    }
}
