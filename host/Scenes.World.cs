// The world's scenes: Town and every scene PlayerControl.MoveScene loads (the twelve floors, the
// three boss floors, the event dungeon "tomb" and the castle "Castle_event"), as blank placeholders
// with the objects their scripts read. Each floor is laid out along the line from where the hero
// enters it to where the hero arrives coming back from the next floor (MoveScene's spawn points):
// the gate back behind the entry, four spawn rooms and a locked room on the way, a chest and a trap
// beside the first room, a big chest past the locked room, the gate on beyond the far end.
using System.Linq;
using UnityEngine;
using static Root_Common;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>The world's scenes; RegisterAll calls this.</summary>
        static void RegisterWorld()
        {
            Engine.RegisterScene("Town", Town);
            foreach (FloorPlan f in Floors)
                Engine.RegisterScene(f.Scene, () => Floor(f));
            Engine.RegisterScene("cave_boss", () => BossFloor("cave_boss", new Vector3(14, 0, 0), SceneType.Level_0_4_cave_Finish, SceneType.Level_1_1_catacomb_Enter));
            Engine.RegisterScene("catacomb_boss", () => BossFloor("catacomb_boss", new Vector3(12.98f, 1.86f, 0), SceneType.Level_1_4_catacomb_Finish, SceneType.Level_2_1_dungeon_Enter));
            Engine.RegisterScene("Dungeon_boss", () => BossFloor("Dungeon_boss", new Vector3(11.57f, 1, 0), SceneType.Level_2_4_dungeon_Finish, SceneType.Home_Town));
            Engine.RegisterScene("tomb", Tomb);
            Engine.RegisterScene("Castle_event", Castle);
        }

        // ---- Town -------------------------------------------------------------------------------------

        /// <summary>
        /// The hero arrives at (35, 0, -7.4): the floor gateway east of it, the store, ads,
        /// skill-point reset and gold-trade NPCs north of it, the event dungeon's NPC south, the
        /// particle check south-west.
        /// </summary>
        static void Town()
        {
            Obj("Ground");
            Wall("Wall", TownSpawn + new Vector3(0, 2, -1.2f));
            Gate("GateWay", null, new Vector3(45, 0, -7.4f), SceneType.GateWay);
            Npc("StoreNPC", new Vector3(25, 0, 0), NPC_Menus.Store);
            Npc("AdsNPC", new Vector3(32, 0, 2), NPC_Menus.ads);
            Npc("SkillResetNPC", new Vector3(39, 0, 2), NPC_Menus.SkillPointReset);
            Npc("GoldTradeNPC", new Vector3(46, 0, 2), NPC_Menus.GoldTradeExp);
            GameObject dungeon = Obj("EventDungeonNPC");
            dungeon.transform.position = new Vector3(35, 0, -17);
            Trigger(dungeon, 2f, 1f);
            dungeon.AddComponent<NPC_EventDungeon>();
            ParticleCheck(new Vector3(28, 0, -12));
        }

        /// <summary>A wall the camera looks through to the hero: it fades while in the way (Test_1Sample).</summary>
        static void Wall(string name, Vector3 at)
        {
            GameObject g = Obj(name);
            g.layer = WallLayer;
            g.transform.position = at;
            g.AddComponent<BoxCollider>().size = new Vector3(6, 4, 0.5f);
            g.AddComponent<MeshRenderer>().material = new Material(WallShader);
        }

        static void Npc(string name, Vector3 at, NPC_Menus menu)
        {
            GameObject g = Obj(name);
            g.transform.position = at;
            Trigger(g, 2f, 1f);
            g.AddComponent<NPC_Menu>().Menus = menu;
        }

        static GameObject Gate(string name, GameObject parent, Vector3 at, SceneType next)
        {
            GameObject g = Obj(name, parent);
            g.transform.position = at;
            Trigger(g, 2f, 1f);
            g.AddComponent<GateWay>().nextScene = next;
            return g;
        }

        // ---- the floors -----------------------------------------------------------------------------

        struct Spawn
        {
            public SpawnList Type;
            public int Count;
            public EnemyClass Class;
            public bool Shield;
        }

        static Spawn S(SpawnList type, int count = 1, EnemyClass cls = EnemyClass.EClass_Easy, bool shield = false) =>
            new Spawn { Type = type, Count = count, Class = cls, Shield = shield };

        sealed class FloorPlan
        {
            public string Scene;
            public Vector3 Enter, Finish;
            public SceneType Back, Next;
            public Spawn[][] Rooms;
            public Spawn[] Locked;
        }

        static FloorPlan F(string scene, Vector3 enter, Vector3 finish, SceneType back, SceneType next, Spawn[] locked, params Spawn[][] rooms) =>
            new FloorPlan { Scene = scene, Enter = enter, Finish = finish, Back = back, Next = next, Rooms = rooms, Locked = locked };

        static Spawn[] Room(params Spawn[] s) => s;

        /// <summary>
        /// Entry and far-end points are MoveScene's; every enemy type SpawnManager pools appears on
        /// some floor, the caves' first floor one kind per room.
        /// </summary>
        static readonly FloorPlan[] Floors =
        {
            F("cave1", new Vector3(13, 0, -1), new Vector3(200, 0, -10), SceneType.Home_Town, SceneType.Level_0_2_cave_Enter,
                Room(S(SpawnList.Enemy_Skull, 2)),
                Room(S(SpawnList.Enemy_Skull, 3)), Room(S(SpawnList.Enemy_Skull_Archar, 2)), Room(S(SpawnList.Enemy_Skull_PoisonMage)), Room(S(SpawnList.Enemy_Skull_Archar_Ice))),
            F("cave2", new Vector3(12, 0, 1), new Vector3(-5.22f, 0, 234), SceneType.Level_0_1_cave_Finish, SceneType.Level_0_3_cave_Enter,
                Room(S(SpawnList.Enemy_Skull_Sword, 2)),
                Room(S(SpawnList.Enemy_Skull_Sword, 2), S(SpawnList.Enemy_Skull)), Room(S(SpawnList.Enemy_Skull_Mage, 2)),
                Room(S(SpawnList.Enemy_Skull_Archar_Poison, 2)), Room(S(SpawnList.Enemy_Skull_MageStaff))),
            F("cave3", new Vector3(15, 0, 0), new Vector3(158, 0, 86), SceneType.Level_0_2_cave_Finish, SceneType.Level_0_4_cave_Enter,
                Room(S(SpawnList.Enemy_Skull_Bomb, 3)),
                Room(S(SpawnList.Enemy_Skull_Shielder, 2)), Room(S(SpawnList.Enemy_Skull_Spear, 2)), Room(S(SpawnList.Enemy_Skull_IceMage, 2)),
                Room(S(SpawnList.Enemy_Skull_Poison, 2))),
            F("cave4", new Vector3(13, 0, 0), new Vector3(215, 0, 0), SceneType.Level_0_3_cave_Finish, SceneType.Level_0_5_caveBoss_Enter,
                Room(S(SpawnList.Enemy_Skull, 3, EnemyClass.EClass_Normal)),
                Room(S(SpawnList.Enemy_Mummy, 2)), Room(S(SpawnList.Enemy_Skull, 3, EnemyClass.EClass_Normal, true)),
                Room(S(SpawnList.Enemy_Skull_Archar, 2, EnemyClass.EClass_Normal)), Room(S(SpawnList.Enemy_Skull_Mage, 1, EnemyClass.EClass_Hard))),

            F("catacomb1", new Vector3(-54, 5, -34.5f), new Vector3(61.86f, 5, 28.67f), SceneType.Home_Town, SceneType.Level_1_2_catacomb_Enter,
                Room(S(SpawnList.Enemy_Orc_TypeA, 2)),
                Room(S(SpawnList.Enemy_Orc_TypeA, 3)), Room(S(SpawnList.Enemy_Orc_TypeB, 2)), Room(S(SpawnList.Enemy_Orc_Mage)), Room(S(SpawnList.Enemy_Orc_TypeA_Mace, 2))),
            F("catacomb2", new Vector3(-100.78f, 30.99f, -80.09f), new Vector3(-9.38f, 32.33f, -99.93f), SceneType.Level_1_1_catacomb_Finish, SceneType.Level_1_3_catacomb_Enter,
                Room(S(SpawnList.Enemy_Orc_TypeB_Axe, 2)),
                Room(S(SpawnList.Enemy_Orc_TypeB_Axe, 2)), Room(S(SpawnList.Enemy_Orc_IceMage, 2)), Room(S(SpawnList.Enemy_Orc_PoisonMage, 2)),
                Room(S(SpawnList.Enemy_Orc_MageStaff))),
            F("catacomb3", new Vector3(-58.08f, -2.143f, 1.939f), new Vector3(32.2f, -1.24f, -87.9f), SceneType.Level_1_2_catacomb_Finish, SceneType.Level_1_4_catacomb_Enter,
                Room(S(SpawnList.Enemy_Orc_Spear, 3)),
                Room(S(SpawnList.Enemy_Orc_Spear, 2)), Room(S(SpawnList.Enemy_Orc_SpearMage_Ice, 2)), Room(S(SpawnList.Enemy_Orc_SpearMage_Poison, 2)),
                Room(S(SpawnList.Enemy_Orc_Shielder, 2))),
            F("catacomb4", new Vector3(-5, 1.38f, 2.74f), new Vector3(151, 2.44f, -90.28f), SceneType.Level_1_3_catacomb_Finish, SceneType.Level_1_5_catacombBoss_Enter,
                Room(S(SpawnList.Enemy_Orc_Shielder, 2, EnemyClass.EClass_Normal)),
                Room(S(SpawnList.Enemy_Orc_TypeA, 3, EnemyClass.EClass_Normal, true)), Room(S(SpawnList.Enemy_Orc_Mage, 2, EnemyClass.EClass_Normal)),
                Room(S(SpawnList.Enemy_Orc_TypeB_Axe, 2, EnemyClass.EClass_Hard)), Room(S(SpawnList.Enemy_Orc_SpearMage_Ice, 1, EnemyClass.EClass_Hard))),

            F("dungeon1", new Vector3(-2, 0, 0.7f), new Vector3(90.96f, 0, 12.9f), SceneType.Home_Town, SceneType.Level_2_2_dungeon_Enter,
                Room(S(SpawnList.Enemy_Zombie_TypeA, 3)),
                Room(S(SpawnList.Enemy_Zombie_TypeA, 3)), Room(S(SpawnList.Enemy_Zombie_TypeB, 2)), Room(S(SpawnList.Enemy_Zombie_TypeC, 2)),
                Room(S(SpawnList.Enemy_Mummy, 2, EnemyClass.EClass_Normal))),
            F("dungeon2", new Vector3(11.22f, 2, 0), new Vector3(79.87f, 1, -30.08f), SceneType.Level_2_1_dungeon_Finish, SceneType.Level_2_3_dungeon_Enter,
                Room(S(SpawnList.Enemy_Minotaur_Spear, 2)),
                Room(S(SpawnList.Enemy_Zombie_TypeB, 3, EnemyClass.EClass_Normal)), Room(S(SpawnList.Enemy_Minotaur_Spear)),
                Room(S(SpawnList.Enemy_Skull_Bomb, 3, EnemyClass.EClass_Normal)), Room(S(SpawnList.Enemy_Skull_PoisonMage, 2, EnemyClass.EClass_Normal))),
            F("dungeon3", new Vector3(1.93f, 6, -0.3f), new Vector3(84.7f, 0, -48), SceneType.Level_2_2_dungeon_Finish, SceneType.Level_2_4_dungeon_Enter,
                Room(S(SpawnList.Enemy_Zombie_TypeC, 3, EnemyClass.EClass_Normal)),
                Room(S(SpawnList.Enemy_Zombie_TypeC, 2, EnemyClass.EClass_Normal)), Room(S(SpawnList.Enemy_Minotaur_Spear, 2, EnemyClass.EClass_Normal)),
                Room(S(SpawnList.Enemy_Skull_Archar_Ice, 2, EnemyClass.EClass_Normal)), Room(S(SpawnList.Enemy_Orc_Shielder, 2, EnemyClass.EClass_Hard, true))),
            F("dungeon4", new Vector3(13, 1, 0), new Vector3(102, 1.5f, -40), SceneType.Level_2_3_dungeon_Finish, SceneType.Level_2_5_dungeonBoss_Enter,
                Room(S(SpawnList.Enemy_Minotaur_Spear, 3, EnemyClass.EClass_Hard)),
                Room(S(SpawnList.Enemy_Zombie_TypeC, 3, EnemyClass.EClass_Hard)), Room(S(SpawnList.Enemy_Mummy, 3, EnemyClass.EClass_Hard)),
                Room(S(SpawnList.Enemy_Skull_Sword, 3, EnemyClass.EClass_Hard)), Room(S(SpawnList.Enemy_Minotaur_Spear, 2, EnemyClass.EClass_Hard))),
        };

        /// <summary>
        /// One floor: Room_1..Room_4 every 12 m from the entry (Room_2 and Room_4 spawn each enemy
        /// three times), then Room_Locked (its door, Door, shuts when the hero walks in and opens
        /// when its enemies are dead), the Chest and the Trap beside Room_1, the BigChest (Big_1..4
        /// by the floor's number in its area) past Room_Locked, GateWay_Back 5 m behind the entry
        /// and GateWay_Next 5 m past the far end.
        /// </summary>
        static void Floor(FloorPlan f)
        {
            Vector3 along = f.Finish - f.Enter;
            along.y = 0;
            along = along.normalized;
            Vector3 side = new Vector3(along.z, 0, -along.x);
            Vector3 Along(float metres, float aside = 0) => f.Enter + along * metres + side * aside;

            Obj("Ground");
            Gate("GateWay_Back", null, Along(-5), f.Back);
            Gate("GateWay_Next", null, f.Finish + along * 5, f.Next);
            for (int i = 0; i < f.Rooms.Length; i++)
                SpawnRoom("Room_" + (i + 1), Along(12 * (i + 1)), f.Rooms[i], i % 2 == 1 ? 3 : 1);
            GameObject door = Obj("Door");
            door.transform.position = Along(60 - 4.5f);
            door.AddComponent<BoxCollider>().size = new Vector3(8, 3, 0.5f);
            SpawnRoom("Room_Locked", Along(60), f.Locked).GObj_door = door;
            Chest("Chest", null, FixItemBox.ItemBoxType.ItemBox_Small_1).transform.position = Along(6, 4);
            BigChest(FixItemBox.ItemBoxType.ItemBox_Big_1 + System.Array.IndexOf(Floors, f) % 4).transform.position = Along(66, 4);
            TrapObject("Trap", null).transform.position = Along(6, -4);
        }

        /// <summary>
        /// An Enemy_SpawnArea: an 8 m square trigger with a spawn point per enemy on a 2.5 m ring
        /// around its centre, each spawning that many times.
        /// </summary>
        static Enemy_SpawnArea SpawnRoom(string name, Vector3 at, Spawn[] spawns, int times = 1)
        {
            GameObject g = Obj(name);
            g.transform.position = at;
            var box = g.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.center = new Vector3(0, 1.5f, 0);
            box.size = new Vector3(8, 3, 8);
            var area = g.AddComponent<Enemy_SpawnArea>();
            Spawn[] each = spawns.SelectMany(s => Enumerable.Repeat(s, s.Count)).ToArray();
            for (int i = 0; i < each.Length; i++)
            {
                float a = 2 * Mathf.PI * i / each.Length;
                var call = Make<Enemy_SpawnCall>("SpawnPoint", g);
                call.transform.localPosition = new Vector3(Mathf.Sin(a), 0, Mathf.Cos(a)) * 2.5f;
                call.Spawn_EnemyList = each[i].Type;
                call.Spawn_EnemyClass = each[i].Class;
                call.is_MagicProtectShield = each[i].Shield;
                call.i_reSpawnCount = times;
            }
            return area;
        }

        /// <summary>
        /// A big chest holds gear: its odds are set in the inspector (is_check_itemPercent_Fix), an
        /// item box three times in four, else gold; the item's kind and grade keep the game's odds.
        /// </summary>
        static GameObject BigChest(FixItemBox.ItemBoxType type)
        {
            GameObject g = Chest("BigChest", null, type);
            var chest = g.GetComponent<FixItemBox>();
            chest.is_check_itemPercent_Fix = true;
            chest.i_itemPercent_Gold = 25;
            chest.i_itemPercent_Item = 75;
            chest.i_itemPercent_Ring = chest.i_itemPercent_Staff = 40;
            chest.i_itemPercent_Amulet = 20;
            chest.i_itemPercent_Normal = 85;
            chest.i_itemPercent_Rare = 12;
            chest.i_itemPercent_Epic = 3;
            return g;
        }

        /// <summary>
        /// A boss floor: the gate back 5 m behind the entry, the gate on 40 m ahead and between them
        /// the arena, an empty object 20 m ahead that the boss's own objects go under (BossArena).
        /// </summary>
        static void BossFloor(string scene, Vector3 enter, SceneType back, SceneType next)
        {
            Obj("Ground");
            Gate("GateWay_Back", null, enter + Vector3.left * 5, back);
            Gate("GateWay_Next", null, enter + Vector3.right * 40, next);
            GameObject arena = Obj("BossArena");
            arena.transform.position = enter + Vector3.right * 20;
            BossArena(scene, arena);
        }

        /// <summary>The boss of that floor and its objects, built under the arena (Scenes.Bosses.cs).</summary>
        static partial void BossArena(string scene, GameObject arena);

        // ---- the event dungeon and the castle -------------------------------------------------------

        /// <summary>
        /// "tomb": EventDungeon (tagged as its enemies look it up) with nine spawn areas of 15
        /// points: area 4, where the single spawns and the reward chests go, on a ring 6 m around
        /// where the hero arrives, the others 16 m out in eight directions. The wave, count and
        /// banner widgets are the HUD's EventDungeon_UI.
        /// </summary>
        static void Tomb()
        {
            Vector3 centre = new Vector3(-4.29f, 17, 0.16f);
            Obj("Ground");
            Gate("GateWay_Back", null, centre + new Vector3(0, 0, -9), SceneType.Home_Town);
            var dungeon = Make<EventDungeon>("EventDungeon", null, "Enemy_BossSummoner");
            dungeon.Trans_SpawnAreas = Enumerable.Range(0, 9).Select(i => i == 4
                ? Ring("SpawnArea_4", centre, 6f)
                : Grid("SpawnArea_" + i, centre + Quaternion.Euler(0, i * 40, 0) * Vector3.forward * 16)).ToArray();
        }

        /// <summary>
        /// "Castle_event": CastleManager with eight spawn areas of 15 points 18 m out around where
        /// the hero arrives and the three reward points 4 m in front of it.
        /// </summary>
        static void Castle()
        {
            Vector3 centre = new Vector3(8, 0.87f, 0);
            Obj("Ground");
            Gate("GateWay_Back", null, centre + new Vector3(0, 0, -9), SceneType.Home_Town);
            var castle = Make<CastleManager>("CastleManager");
            castle.Trans_SpawnAreas = Enumerable.Range(0, 8).Select(i => Grid("SpawnArea_" + i, centre + Quaternion.Euler(0, i * 45, 0) * Vector3.forward * 18)).ToArray();
            castle.Trans_rewardItemBoxPos = new[] { -3f, 0f, 3f }.Select((x, i) => At("RewardPoint_" + i, castle.gameObject, centre.x + x, centre.y, centre.z + 4)).ToArray();
        }

        /// <summary>15 spawn points, 5 by 3, 1.5 m apart, around a centre.</summary>
        static Transform Grid(string name, Vector3 centre)
        {
            Transform area = Obj(name).transform;
            area.position = centre;
            for (int i = 0; i < 15; i++)
                At("Point_" + i, area.gameObject, (i % 5 - 2) * 1.5f, 0, (i / 5 - 1) * 1.5f);
            return area;
        }

        /// <summary>15 spawn points on a ring around a centre.</summary>
        static Transform Ring(string name, Vector3 centre, float radius)
        {
            Transform area = Obj(name).transform;
            area.position = centre;
            for (int i = 0; i < 15; i++)
                At("Point_" + i, area.gameObject, Mathf.Sin(i * Mathf.PI * 2 / 15) * radius, 0, Mathf.Cos(i * Mathf.PI * 2 / 15) * radius);
            return area;
        }
    }
}
