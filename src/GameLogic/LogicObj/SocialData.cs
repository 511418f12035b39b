using System.Collections.Generic;
using GameLogic.LogicObj;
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

/// <summary>
/// The hero's friends, as the game server sends them (MsgFriend); each change is broadcast as
/// FriendDataChange with the contact and whether it is new.
/// </summary>
public class FriendData
{
    public List<Contact> friends = new List<Contact>();

    private Contact GetContact(uint id)
    {
        return friends.Find(contact => contact.id == id);
    }

    public void AddData(MsgFriend.MsgStruct msg)
    {
        Contact contact = GetContact(msg.idFriend);
        bool bNew = contact == null;
        if (bNew)
        {
            contact = new Contact();
            contact.id = msg.idFriend;
            friends.Add(contact);
        }
        contact.szName = msg.szName;
        contact.bOnline = msg.ucOnlineFlag != 0;
        MessageHelper.Broadcast<Contact, bool>(MessageName.FriendDataChange, contact, bNew);
    }

    public void UpdateOnlineFlag(MsgFriend.MsgStruct msg)
    {
        Contact contact = GetContact(msg.idFriend);
        if (contact == null)
        {
            LogModule.Warn("FriendData: online flag of {0}, not a friend", msg.idFriend);
            return;
        }
        contact.bOnline = msg.ucOnlineFlag != 0;
        MessageHelper.Broadcast<Contact, bool>(MessageName.FriendDataChange, contact, false);
    }
}

/// <summary>
/// The hero's enemies, as the game server sends them (MsgFriend); each change is broadcast as
/// EnemyDataChange with the enemy and whether it is new.
/// </summary>
public class EnemyData
{
    public List<Enemy> enemies = new List<Enemy>();

    private Enemy GetEnemy(uint id)
    {
        return enemies.Find(enemy => enemy.id == id);
    }

    public void AddData(MsgFriend.MsgStruct msg)
    {
        Enemy enemy = GetEnemy(msg.idFriend);
        bool bNew = enemy == null;
        if (bNew)
        {
            enemy = new Enemy();
            enemy.id = msg.idFriend;
            enemies.Add(enemy);
        }
        enemy.szName = msg.szName;
        enemy.bFlagOnline = msg.ucOnlineFlag != 0;
        MessageHelper.Broadcast<Enemy, bool>(MessageName.EnemyDataChange, enemy, bNew);
    }

    public void UpdateOnlineFlag(MsgFriend.MsgStruct msg, bool bOnline)
    {
        Enemy enemy = GetEnemy(msg.idFriend);
        if (enemy == null)
        {
            LogModule.Warn("EnemyData: online flag of {0}, not an enemy", msg.idFriend);
            return;
        }
        enemy.bFlagOnline = bOnline;
        MessageHelper.Broadcast<Enemy, bool>(MessageName.EnemyDataChange, enemy, false);
    }
}
