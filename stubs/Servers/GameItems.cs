// Game server stand-in, the heroes' items (<data>/game/Items.txt: hero id, item id, item type, position, amount;
// position 0 is a package, the others an equipment slot). At login each of the hero's items goes to it as a
// 1024 CppMsgItemInfo; areas that change items keep them in ItemsOf(hero).
// An optional sixth column: the minutes left before the item's deadline (unActiveTime).
using CppMsg;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class GameItems
{
    public const short MsgItemInfo = 1024;
    private const string ItemsKey = "GameItems.Items";

    public static void Register(ServerHost host)
    {
        List<string[]> rows = GameServer.ReadTable(Path.Combine(host.DataDir, "game", "Items.txt")).ToList();
        foreach (GameHero hero in host.Game.Heroes)
        {
            hero.State[ItemsKey] = rows.Where(row => uint.Parse(row[0]) == hero.Id).Select(row => new CppMsgItemInfo
            {
                idOwner = hero.Id,
                id = uint.Parse(row[1]),
                dwType = uint.Parse(row[2]),
                ucPosition = uint.Parse(row[3]),
                usAmount = uint.Parse(row[4]),
                unActiveTime = row.Length > 5 ? uint.Parse(row[5]) : 0,
            }).ToList();
        }
        host.Game.LoggedIn += client =>
        {
            foreach (CppMsgItemInfo item in ItemsOf(client.Hero))
            {
                client.Send(MsgItemInfo, item);
            }
        };
    }

    public static List<CppMsgItemInfo> ItemsOf(GameHero hero)
    {
        return (List<CppMsgItemInfo>)hero.State[ItemsKey];
    }
}
