// Game server stand-in, the hatchery. Data: <data>/game/Eggs.txt, one kind of egg a line: egg type, seconds to
// hatch, and the type, quality and life of the pet it hatches into; <data>/game/Brooder.txt, the eggs in the
// heroes' incubators: hero id, egg item id, egg type, seconds left; the incubator's open slots are the third column
// of <data>/game/PetPackages.txt. The egg bag is the hero's items of egg types (GameItems, Items.txt; six slots).
// At login: 1117 action 7 type 70 with the open slots. 1117 type 70 (id = the hero): action 0 lists the incubator
// (each egg with its seconds left), 1 puts the bag's egg idItem in (an open slot must be free; answer action 1 with
// the egg), 2 takes the incubator's egg idItem out: hatched, as a new pet into the pet bag (1024 + 2037 for it),
// else back into the egg bag (1024) keeping its time left (answer action 2); a refused move answers usSize 0.
using CppMsg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using eEUDATTR = Network.StructMsg.MsgEudemonAttrib.eEUDATTR;

public static class GameBrooder
{
    private const uint TypeBrood = 70;
    private const int EggBagSize = 6;
    private const string IncubatorKey = "GameBrooder.Incubator";
    // Seconds left of the eggs taken out before hatching, by egg id.
    private const string PausedKey = "GameBrooder.Paused";
    private const string OpenKey = "GameBrooder.Open";

    private class Egg
    {
        public uint Id;
        public uint Type;
        public DateTime HatchAt;

        public uint SecondsLeft
        {
            get { return (uint)Math.Max(0, Math.Ceiling((HatchAt - DateTime.Now).TotalSeconds)); }
        }

        public CppMsgEudInfo_ST Info()
        {
            return new CppMsgEudInfo_ST { idItem = Id, idItemType = Type, dwHatchRemainTime = SecondsLeft };
        }
    }

    public static void Register(ServerHost host)
    {
        string strDir = Path.Combine(host.DataDir, "game");
        Dictionary<uint, uint[]> kinds = GameServer.ReadTable(Path.Combine(strDir, "Eggs.txt"))
            .ToDictionary(row => uint.Parse(row[0]), row => row.Skip(1).Select(uint.Parse).ToArray());
        List<string[]> eggs = GameServer.ReadTable(Path.Combine(strDir, "Brooder.txt")).ToList();
        Dictionary<uint, uint> open = GameServer.ReadTable(Path.Combine(strDir, "PetPackages.txt")).Where(row => row.Length > 2)
            .ToDictionary(row => uint.Parse(row[0]), row => uint.Parse(row[2]));
        foreach (GameHero hero in host.Game.Heroes)
        {
            hero.State[IncubatorKey] = eggs.Where(row => uint.Parse(row[0]) == hero.Id)
                .Select(row => new Egg { Id = uint.Parse(row[1]), Type = uint.Parse(row[2]), HatchAt = DateTime.Now.AddSeconds(uint.Parse(row[3])) }).ToList();
            hero.State[PausedKey] = new Dictionary<uint, uint>();
            uint nOpen;
            open.TryGetValue(hero.Id, out nOpen);
            hero.State[OpenKey] = nOpen;
        }
        host.Game.LoggedIn += client =>
        {
            client.Send(GamePets.MsgEudPackage, new CppMsgEudPackage { ucAction = 7, ucType = TypeBrood, id = client.Hero.Id, dwData = (uint)client.Hero.State[OpenKey] });
        };
        host.Game.On<CppMsgEudPackage>(GamePets.MsgEudPackage, (client, msg) =>
        {
            if (msg.ucType != TypeBrood)
            {
                return;
            }
            List<Egg> incubator = (List<Egg>)client.Hero.State[IncubatorKey];
            Dictionary<uint, uint> paused = (Dictionary<uint, uint>)client.Hero.State[PausedKey];
            List<CppMsgItemInfo> items = GameItems.ItemsOf(client.Hero);
            CppMsgEudPackage answer = new CppMsgEudPackage { ucAction = msg.ucAction, ucType = TypeBrood, id = client.Hero.Id, idItem = msg.idItem };
            if (msg.ucAction == 0)
            {
                answer.setEudInfo.AddRange(incubator.Select(egg => egg.Info()));
            }
            else if (msg.ucAction == 1)
            {
                CppMsgItemInfo item = items.FirstOrDefault(i => i.id == msg.idItem && kinds.ContainsKey(i.dwType));
                bool bRoom = incubator.Count < (uint)client.Hero.State[OpenKey];
                ServerHost.Log("game brooder: hero {0}: egg {1} in: {2}", client.Hero.Name, msg.idItem, item == null ? "not in the egg bag" : bRoom ? "incubating" : "incubator full");
                if (item != null && bRoom)
                {
                    uint nSeconds;
                    if (!paused.TryGetValue(item.id, out nSeconds))
                    {
                        nSeconds = kinds[item.dwType][0];
                    }
                    paused.Remove(item.id);
                    items.Remove(item);
                    Egg egg = new Egg { Id = item.id, Type = item.dwType, HatchAt = DateTime.Now.AddSeconds(nSeconds) };
                    incubator.Add(egg);
                    answer.setEudInfo.Add(egg.Info());
                }
            }
            else if (msg.ucAction == 2)
            {
                Egg egg = incubator.FirstOrDefault(e => e.Id == msg.idItem);
                bool bHatched = egg != null && egg.SecondsLeft == 0;
                bool bRoom = bHatched ? GamePets.BagHasRoom(client.Hero) : items.Count(i => kinds.ContainsKey(i.dwType)) < EggBagSize;
                ServerHost.Log("game brooder: hero {0}: egg {1} out: {2}", client.Hero.Name, msg.idItem, egg == null ? "not incubating" : !bRoom ? "no room" : bHatched ? "hatched" : "back to the egg bag");
                if (egg != null && bRoom)
                {
                    incubator.Remove(egg);
                    if (bHatched)
                    {
                        GamePets.SendPet(client, Hatch(host, client.Hero, egg, kinds[egg.Type]));
                    }
                    else
                    {
                        paused[egg.Id] = egg.SecondsLeft;
                        CppMsgItemInfo item = new CppMsgItemInfo { idOwner = client.Hero.Id, id = egg.Id, dwType = egg.Type, usAmount = 1 };
                        items.Add(item);
                        client.Send(GameItems.MsgItemInfo, item);
                    }
                    answer.setEudInfo.Add(egg.Info());
                }
            }
            answer.usSize = (uint)answer.setEudInfo.Count;
            client.Send(GamePets.MsgEudPackage, answer);
        });
    }

    // The pet a hatched egg gives, new in the hero's bag (a new id: the egg's own is the one just taken out).
    private static GamePet Hatch(ServerHost host, GameHero hero, Egg egg, uint[] kind)
    {
        GamePet pet = new GamePet { Id = host.Game.Heroes.SelectMany(GamePets.PetsOf).Select(p => p.Id).DefaultIfEmpty(0u).Max() + 1, Type = kind[1] };
        pet[eEUDATTR.EUDATTR_LEVEL] = 1;
        pet[eEUDATTR.EUDATTR_STAR_LEV] = kind[2];
        pet[eEUDATTR.EUDATTR_LIFE] = kind[3];
        GamePets.PetsOf(hero).Add(pet);
        ServerHost.Log("game brooder: hero {0}: egg {1} hatched into pet {2}", hero.Name, egg.Id, pet.Id);
        return pet;
    }
}
