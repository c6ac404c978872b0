// The bosses' objects: the summoner stands in its floor with the trigger that wakes it; the knight
// comes from SpawnManager's pool through a spawn room, and its prefab is built here.
using System.Linq;
using UnityEngine;
using static Root_Common;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>The catacomb's boss is the summoner; the cave's and the dungeon's the knight, waiting in a spawn room.</summary>
        static partial void BossArena(string scene, GameObject arena)
        {
            Vector3 at = arena.transform.position;
            if (scene == "catacomb_boss")
                Summoner(at, EnemyClass.EClass_Normal);
            else
                SpawnRoom("Room_Boss", at, new[] { S(SpawnList.Enemy_BossKnight, 1, scene == "cave_boss" ? EnemyClass.EClass_Easy : EnemyClass.EClass_Hard) });
        }

        /// <summary>The summoner, its summon points and the trigger 10 m before it.</summary>
        static void Summoner(Vector3 at, EnemyClass cls)
        {
            GameObject root = Obj("BossSummoner");
            root.transform.position = at;
            var box = root.AddComponent<BoxCollider>();
            box.center = new Vector3(0, 1.5f, 0); box.size = new Vector3(2, 3, 2);
            var boss = root.AddComponent<Enemy_Boss_summoner>();
            boss.EClass_Type = cls;
            boss.CS_explosion = Exploding("SummonerBody", root, false);
            boss.CS_explosion.tag = "Enemy_BossSummoner";
            boss.Trans_summonPoints = new[] { new Vector3(3, 0, 3), new Vector3(-3, 0, 3), new Vector3(0, 0, 5) }
                .Select((v, i) => At("SummonPoint" + i, root, v.x, v.y, v.z)).ToArray();
            boss.SpawnType_summon = new[] { SpawnList.Enemy_Skull, SpawnList.Enemy_Skull_Archar };
            boss.i_summonMax = 6;

            GameObject trigger = Obj("BossSummoner_Trigger");
            trigger.transform.position = at + new Vector3(-10, 0, 0);
            var area = trigger.AddComponent<BoxCollider>();
            area.isTrigger = true; area.size = new Vector3(4, 2, 6);
            trigger.AddComponent<Enemy_Boss_summoner_spawn>().CS_spawnBoss = boss;
        }

        /// <summary>The knight boss: its arm that strikes, its breath, its body.</summary>
        static GameObject KnightPrefab()
        {
            GameObject g = Obj("Enemy_BossKnight", null, "Enemy");
            var box = g.AddComponent<BoxCollider>();
            box.center = new Vector3(0, 1.5f, 0); box.size = new Vector3(1.5f, 3, 1.5f);
            g.AddComponent<NavMeshAgent>();
            g.AddComponent<Animator>();
            var knight = g.AddComponent<Enemy_Boss_knight>();
            GameObject arm = Obj("KnightArm", g);
            var hit = arm.AddComponent<BoxCollider>();
            hit.isTrigger = true; hit.center = new Vector3(0, 1, 1.5f); hit.size = new Vector3(1, 1, 2);
            arm.AddComponent<Enemy_Sub_ArmAttack>().Trans_root = g.transform;
            knight.Collider_arm = hit;
            GameObject breath = Obj("KnightBreath", g, "KnightBoss_Breath");
            var cone = breath.AddComponent<BoxCollider>();
            cone.isTrigger = true; cone.center = new Vector3(0, 1, 4); cone.size = new Vector3(3, 2, 7);
            knight.PSystem_breath = breath.AddComponent<ParticleSystem>();
            knight.PSystem_breath.sendCollisionMessages = true;
            knight.CS_explosion = Exploding("KnightBody", g, false);
            return Prefab(g);
        }
    }
}
