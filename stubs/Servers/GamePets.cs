// Game server stand-in, the heroes' pets and the pet storages. Data: <data>/game/Pets.txt, one pet a line: hero
// id, pet id, type, place (0 the bag, else the NPC of the storage holding it), status bits, chart position (0 none),
// then its attributes: level, quality, life, fidelity, damage type, kind bits, soul pet (0/1), soul value, max soul
// value, god (0/1), god level, god step, beast soul, study flag, beast soul its star needs; then the post it holds
// as a counsellor (none: empty or left out); <data>/game/PetStorages.txt: NPC id, storage type (50, or 110 for VIP
// heroes only), size; <data>/game/PetPackages.txt: hero id, pet bag size (user attribute 73, sent with the others
// at login). At login each pet of the bag goes as an item (1024, position 0), its attributes (2037, kind 1) and its
// chart position (1002 action 9765), and each counsellor as 1031 CppMsgOfficialEud. 1117 CppMsgEudPackage on a
// storage (id = its NPC): action 0 lists it (action 7 with its size, then action 0 with its pets), 1 stores the
// bag's pet idItem (answer action 1 with the pet), 2 takes the storage's pet idItem into the bag (1024 and 2037 for
// it, then answer action 2); a refused move (no such pet, storage or bag full) answers usSize 0. While the hero's
// depot password is not given, a storage request asks for it (9755) and is answered once the right one comes (1015
// kind 3).
using CppMsg;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using eEUDATTR = Network.StructMsg.MsgEudemonAttrib.eEUDATTR;

/// <summary>A pet of Pets.txt, as the run changes it.</summary>
public class GamePet
{
    // The attributes of Pets.txt's columns after the chart position, in their order.
    public static readonly eEUDATTR[] Columns =
    {
        eEUDATTR.EUDATTR_LEVEL, eEUDATTR.EUDATTR_STAR_LEV, eEUDATTR.EUDATTR_LIFE, eEUDATTR.EUDATTR_FIDELITY,
        eEUDATTR.EUDATTR_DAMAGE_TYPE, eEUDATTR.EUDATTR_SPECIAL_FLAG, eEUDATTR.EUDATTR_SOUL_EUD, eEUDATTR.EUDATTR_SOUL_VALUE,
        eEUDATTR.EUDATTR_MAX_SOUL_VALUE, eEUDATTR.EUDATTR_GOD_GOD, eEUDATTR.EUDATTR_GOD_LEV, eEUDATTR.EUDATTR_GOD_STEP,
        eEUDATTR.EUDATTR_BEAST_SOUL, eEUDATTR.EUDATTR_STUDY_FLAG, eEUDATTR.EUDATTR_BEAST_SOUL_NEED,
    };

    public uint Id;
    public uint Type;
    public uint Place;
    public uint Status;
    public uint Rank;
    public string Post = "";
    public readonly Dictionary<eEUDATTR, uint> Attribs = new Dictionary<eEUDATTR, uint>();

    public uint this[eEUDATTR type]
    {
        get { uint value; return Attribs.TryGetValue(type, out value) ? value : 0; }
        set { Attribs[type] = value; }
    }

    public static GamePet Parse(string[] row)
    {
        GamePet pet = new GamePet { Id = uint.Parse(row[1]), Type = uint.Parse(row[2]), Place = uint.Parse(row[3]), Status = uint.Parse(row[4]), Rank = uint.Parse(row[5]) };
        for (int i = 0; i < Columns.Length && 6 + i < row.Length; i++)
        {
            pet[Columns[i]] = uint.Parse(row[6 + i]);
        }
        if (row.Length > 6 + Columns.Length)
        {
            pet.Post = row[6 + Columns.Length];
        }
        return pet;
    }

    /// <summary>The pet as a package list carries it.</summary>
    public CppMsgEudInfo_ST Info()
    {
        return new CppMsgEudInfo_ST
        {
            idItem = Id, idItemType = Type, ucLevel = this[eEUDATTR.EUDATTR_LEVEL], dwStarLev = this[eEUDATTR.EUDATTR_STAR_LEV],
            dwLife = this[eEUDATTR.EUDATTR_LIFE], usFidelity = this[eEUDATTR.EUDATTR_FIDELITY], ucDamageType = this[eEUDATTR.EUDATTR_DAMAGE_TYPE],
            ucFlag = Status, ucGod = this[eEUDATTR.EUDATTR_GOD_GOD], ucGodLev = this[eEUDATTR.EUDATTR_GOD_LEV],
            usGodStep = this[eEUDATTR.EUDATTR_GOD_STEP], usBeastSoul = this[eEUDATTR.EUDATTR_BEAST_SOUL],
        };
    }
}

public static class GamePets
{
    public const short MsgItemInfo = 1024;
    public const short MsgEudPackage = 1117;
    public const short MsgEudemonAttrib = 2037;
    public const short MsgOfficialEud = 1031;
    public const uint AttribPetBagSize = 73;
    private const uint ActionChartBest = 9765;
    private const uint AttribQuerySelf = 1;
    private const string PetsKey = "GamePets.Pets";
    private const string PendingKey = "GamePets.Pending";

    public static void Register(ServerHost host)
    {
        string strDir = Path.Combine(host.DataDir, "game");
        List<string[]> rows = GameServer.ReadTable(Path.Combine(strDir, "Pets.txt")).ToList();
        Dictionary<uint, uint[]> storages = GameServer.ReadTable(Path.Combine(strDir, "PetStorages.txt"))
            .ToDictionary(row => uint.Parse(row[0]), row => new[] { uint.Parse(row[1]), uint.Parse(row[2]) });
        Dictionary<uint, uint> bagSizes = GameServer.ReadTable(Path.Combine(strDir, "PetPackages.txt")).ToDictionary(row => uint.Parse(row[0]), row => uint.Parse(row[1]));
        foreach (GameHero hero in host.Game.Heroes)
        {
            hero.State[PetsKey] = rows.Where(row => uint.Parse(row[0]) == hero.Id).Select(GamePet.Parse).ToList();
            uint nSize;
            if (bagSizes.TryGetValue(hero.Id, out nSize))
            {
                hero.Attribs[AttribPetBagSize] = nSize;
            }
        }
        host.Game.LoggedIn += client =>
        {
            foreach (GamePet pet in PetsOf(client.Hero).Where(pet => pet.Place == 0))
            {
                SendPet(client, pet);
            }
            foreach (GamePet pet in PetsOf(client.Hero).Where(pet => pet.Post != ""))
            {
                client.Send(MsgOfficialEud, new CppMsgOfficialEud { idEudemon = pet.Id, szName = GameServer.Gb2312.GetBytes(pet.Post) });
            }
        };
        host.Game.On<CppMsgEudPackage>(MsgEudPackage, (client, msg) =>
        {
            uint[] storage;
            if (msg.ucType == 50 || msg.ucType == 110)
            {
                if (!storages.TryGetValue(msg.id, out storage) || storage[0] != msg.ucType || (msg.ucType == 110 && client.Hero.VipLevel == 0))
                {
                    ServerHost.Log("game pets: hero {0}: no storage of type {1} at NPC {2}", client.Hero.Name, msg.ucType, msg.id);
                    Answer(client, msg, null);
                }
                else if (!GameLogin.IsDepotOpen(client))
                {
                    client.State[PendingKey] = msg;
                    GameLogin.AskDepotPassword(client);
                }
                else
                {
                    HandleStorage(client, msg, storage[1]);
                }
            }
        });
        // After GameLogin has checked the depot password (its handler of 1015 runs first): the request it held up.
        host.Game.On<CppMsgName>(1015, (client, msg) =>
        {
            object pending;
            if (msg.dwData == 3 && GameLogin.IsDepotOpen(client) && client.State.TryGetValue(PendingKey, out pending))
            {
                client.State.Remove(PendingKey);
                CppMsgEudPackage request = (CppMsgEudPackage)pending;
                HandleStorage(client, request, storages[request.id][1]);
            }
        });
    }

    public static List<GamePet> PetsOf(GameHero hero)
    {
        return (List<GamePet>)hero.State[PetsKey];
    }

    /// <summary>Whether the hero's pet bag has a free slot.</summary>
    public static bool BagHasRoom(GameHero hero)
    {
        uint nSize;
        hero.Attribs.TryGetValue(AttribPetBagSize, out nSize);
        return PetsOf(hero).Count(pet => pet.Place == 0) < nSize;
    }

    /// <summary>Sends a pet of the bag: the item (1024), its attributes (2037) and its chart position (9765).</summary>
    public static void SendPet(GameClient client, GamePet pet)
    {
        client.Send(MsgItemInfo, new CppMsgItemInfo { idOwner = client.Hero.Id, id = pet.Id, dwType = pet.Type, usAmount = 1, ucStatus = pet.Status });
        SendAttribs(client, pet, pet.Attribs.Keys.ToList());
        if (pet.Rank != 0)
        {
            PushRank(client, pet.Id, pet.Rank);
        }
    }

    /// <summary>Sets attributes of a pet of the client's hero and sends them (2037, kind 1).</summary>
    public static void PushAttribs(GameClient client, uint idPet, params KeyValuePair<eEUDATTR, uint>[] values)
    {
        GamePet pet = PetsOf(client.Hero).First(p => p.Id == idPet);
        foreach (KeyValuePair<eEUDATTR, uint> value in values)
        {
            pet[value.Key] = value.Value;
        }
        ServerHost.Log("game pets: hero {0}: pet {1}: {2}", client.Hero.Name, idPet, string.Join(", ", values.Select(v => v.Key + " = " + v.Value)));
        SendAttribs(client, pet, values.Select(v => v.Key).ToList());
    }

    /// <summary>Tells the client the chart position of a pet of its bag (1002 action 9765).</summary>
    public static void PushRank(GameClient client, uint idPet, uint nPos)
    {
        PetsOf(client.Hero).First(p => p.Id == idPet).Rank = nPos;
        client.Send(1002, new CppMsgMsgAction { usAction = ActionChartBest, idUser = client.Hero.Id, idNpc = idPet, unPosY = nPos });
    }

    private static void SendAttribs(GameClient client, GamePet pet, List<eEUDATTR> types)
    {
        CppMsgEudemonAttrib msg = new CppMsgEudemonAttrib { idUser = AttribQuerySelf, idEudemon = pet.Id, dwAttributeNum = (uint)types.Count };
        foreach (eEUDATTR type in types)
        {
            msg.setEudemonAttrib.Add(new CppMsgST_EudemonAttribInfo { dwType = (uint)type, dwData = pet[type] });
        }
        client.Send(MsgEudemonAttrib, msg);
    }

    private static void HandleStorage(GameClient client, CppMsgEudPackage msg, uint nSize)
    {
        List<GamePet> pets = PetsOf(client.Hero);
        if (msg.ucAction == 0)
        {
            client.Send(MsgEudPackage, new CppMsgEudPackage { ucAction = 7, ucType = msg.ucType, id = msg.id, dwData = nSize });
            CppMsgEudPackage list = new CppMsgEudPackage { ucAction = 0, ucType = msg.ucType, id = msg.id };
            list.setEudInfo.AddRange(pets.Where(pet => pet.Place == msg.id).Select(pet => pet.Info()));
            list.usSize = (uint)list.setEudInfo.Count;
            client.Send(MsgEudPackage, list);
        }
        else if (msg.ucAction == 1)
        {
            GamePet pet = pets.FirstOrDefault(p => p.Id == msg.idItem && p.Place == 0);
            bool bRoom = pets.Count(p => p.Place == msg.id) < nSize;
            ServerHost.Log("game pets: hero {0}: store pet {1} at NPC {2}: {3}", client.Hero.Name, msg.idItem, msg.id, pet == null ? "not in the bag" : bRoom ? "stored" : "storage full");
            if (pet != null && bRoom)
            {
                pet.Place = msg.id;
                Answer(client, msg, pet);
            }
            else
            {
                Answer(client, msg, null);
            }
        }
        else if (msg.ucAction == 2)
        {
            GamePet pet = pets.FirstOrDefault(p => p.Id == msg.idItem && p.Place == msg.id);
            bool bRoom = BagHasRoom(client.Hero);
            ServerHost.Log("game pets: hero {0}: take pet {1} from NPC {2}: {3}", client.Hero.Name, msg.idItem, msg.id, pet == null ? "not stored there" : bRoom ? "taken" : "bag full");
            if (pet != null && bRoom)
            {
                pet.Place = 0;
                SendPet(client, pet);
                Answer(client, msg, pet);
            }
            else
            {
                Answer(client, msg, null);
            }
        }
    }

    // Answers a request with the pet moved, or with none (usSize 0).
    private static void Answer(GameClient client, CppMsgEudPackage msg, GamePet pet)
    {
        CppMsgEudPackage answer = new CppMsgEudPackage { ucAction = msg.ucAction, ucType = msg.ucType, id = msg.id, idItem = msg.idItem };
        if (pet != null)
        {
            answer.setEudInfo.Add(pet.Info());
            answer.usSize = 1;
        }
        client.Send(MsgEudPackage, answer);
    }
}
