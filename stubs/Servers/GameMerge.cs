// Game server stand-in, pet merges. Data: <data>/game/Merge.txt, one kind of merge a line: kind (0 merge, 1 god
// merge, 2 merge into the beast soul), the conditions a sacrifice must meet (level, quality, fidelity, damage type,
// god level: eEudemonConditionIndex's order) and the gain: the share in percent of the sacrifice's quality that
// the main pet takes (kinds 0 and 1; a god merge also raises the god level by one), or the beast soul that each
// level of the sacrifice gives (kind 2). 1002 action 9756 / 9809 -> 1030 CppMsgDataArray {ucAction as asked,
// nLong: the conditions of kind 0 / 1}. 1002 action 9742 / 9807 / 9810 (idUser the main pet, idTarget the
// sacrifice, both in the bag; a god merge needs a god main pet): the sacrifice leaves the hero's pets, the main
// pet's changed attributes go as 2037, then the action is answered with dwData 1; a refused 9742 / 9807 is
// answered with dwData 0, a refused 9810 not at all.
using CppMsg;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using eEUDATTR = Network.StructMsg.MsgEudemonAttrib.eEUDATTR;

public static class GameMerge
{
    private const short MsgRebuildCondition = 1030;
    private const uint ActionQueryCondition = 9756;
    private const uint ActionQueryConditionGod = 9809;
    private const uint ActionMerge = 9742;
    private const uint ActionMergeGod = 9807;
    private const uint ActionMergeBeastSoul = 9810;

    public static void Register(ServerHost host)
    {
        Dictionary<uint, uint[]> kinds = GameServer.ReadTable(Path.Combine(host.DataDir, "game", "Merge.txt"))
            .ToDictionary(row => uint.Parse(row[0]), row => row.Skip(1).Select(uint.Parse).ToArray());
        host.Game.OnAction(ActionQueryCondition, (client, msg) => SendConditions(client, msg, kinds[0]));
        host.Game.OnAction(ActionQueryConditionGod, (client, msg) => SendConditions(client, msg, kinds[1]));
        host.Game.OnAction(ActionMerge, (client, msg) => Merge(client, msg, 0, kinds[0]));
        host.Game.OnAction(ActionMergeGod, (client, msg) => Merge(client, msg, 1, kinds[1]));
        host.Game.OnAction(ActionMergeBeastSoul, (client, msg) => Merge(client, msg, 2, kinds[2]));
    }

    private static void SendConditions(GameClient client, CppMsgMsgAction msg, uint[] kind)
    {
        CppMsgDataArray answer = new CppMsgDataArray { ucAction = msg.usAction, ucAmout = 5 };
        answer.nLong.AddRange(kind.Take(5).Select(value => (long)value));
        client.Send(MsgRebuildCondition, answer);
    }

    private static void Merge(GameClient client, CppMsgMsgAction msg, int nKind, uint[] kind)
    {
        List<GamePet> pets = GamePets.PetsOf(client.Hero);
        GamePet main = pets.FirstOrDefault(p => p.Id == msg.idUser && p.Place == 0);
        GamePet sub = pets.FirstOrDefault(p => p.Id == msg.idTarget && p.Place == 0 && p != main);
        uint nDamage = sub == null ? 0 : sub[eEUDATTR.EUDATTR_DAMAGE_TYPE];
        bool bDone = main != null && sub != null && (nKind != 1 || main[eEUDATTR.EUDATTR_GOD_GOD] != 0)
            && sub[eEUDATTR.EUDATTR_LEVEL] >= kind[0] && sub[eEUDATTR.EUDATTR_STAR_LEV] >= kind[1] && sub[eEUDATTR.EUDATTR_FIDELITY] >= kind[2]
            && (kind[3] == 0 || kind[3] == 5 || nDamage == kind[3] || nDamage == 4) && sub[eEUDATTR.EUDATTR_GOD_LEV] >= kind[4];
        ServerHost.Log("game merge: hero {0}: merge {1} of pet {2} into {3}: {4}", client.Hero.Name, nKind, msg.idTarget, msg.idUser, bDone ? "done" : "refused");
        if (bDone)
        {
            pets.Remove(sub);
            List<eEUDATTR> changed = new List<eEUDATTR>();
            if (nKind == 2)
            {
                main[eEUDATTR.EUDATTR_BEAST_SOUL] += sub[eEUDATTR.EUDATTR_LEVEL] * kind[5];
                changed.Add(eEUDATTR.EUDATTR_BEAST_SOUL);
            }
            else
            {
                main[eEUDATTR.EUDATTR_STAR_LEV] += sub[eEUDATTR.EUDATTR_STAR_LEV] * kind[5] / 100;
                changed.Add(eEUDATTR.EUDATTR_STAR_LEV);
                if (nKind == 1)
                {
                    main[eEUDATTR.EUDATTR_GOD_LEV] += 1;
                    changed.Add(eEUDATTR.EUDATTR_GOD_LEV);
                }
            }
            GamePets.PushAttribs(client, main.Id, changed.Select(type => new KeyValuePair<eEUDATTR, uint>(type, main[type])).ToArray());
        }
        if (bDone || nKind != 2)
        {
            client.Send(1002, new CppMsgMsgAction { usAction = msg.usAction, idUser = client.Hero.Id, dwData = bDone ? 1u : 0u });
        }
    }
}
