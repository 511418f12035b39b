/*
 * Fills in the group list for enemies, whose online state is the bFlagOnline flag of each Enemy.
 */
using GameLogic.LogicObj;

/// <summary>The list of the enemies group.</summary>
public class SocialEnemyListGroupCtrler : SocialListGroupCtrler<Enemy>
{
    protected override bool IsOnline(Enemy data)
    {
        return data.bFlagOnline;
    }

    protected override void CopyOnline(Enemy member, Enemy data)
    {
        member.bFlagOnline = data.bFlagOnline;
    }
}
