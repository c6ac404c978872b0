// SpawnManager's prefabs, each pooled by the hundred at boot: the enemies, their projectiles and
// traps, the drops, the spawn effect and the magic shield (the boss knight's is in
// Scenes.Bosses.cs). Each holds the components, children and inspector fields its scripts read and
// no more, since every child is copied into every pooled object.
using System.Linq;
using UnityEngine;
using Weapon = Enemy_NavMeshMove.EnemyWeaponType;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>SpawnManager's pools: every prefab it reads, each with what its scripts need.</summary>
        static void SpawnPrefabs(SpawnManager spawn)
        {
            spawn.Trans_hitFire = Effect("Hit_Fire", g => g.AddComponent<HitEffect>());
            spawn.Trans_enemySpawnEffect = Effect("Enemy_SpawnEffect");
            spawn.Trans_enemyMPS = Effect("Enemy_MagicProtectShield");

            // The skull pool serves every skull type, the mummy and the skull bomb. Enemy_NavMeshMove
            // scales orcs by 90 and zombies by 100, so their children are placed at that fraction.
            spawn.Trans_enemy = EnemyPrefab("Enemy_Skull", 1f, true, true);
            spawn.Trans_enemy_Orc_TypeA = EnemyPrefab("Enemy_Orc", 1f / 90f, true, true);
            spawn.Trans_enemy_Zombie_TypeA = EnemyPrefab("Enemy_Zombie", 1f / 100f, false, false);
            spawn.Trans_MinotaurSpear = EnemyPrefab("Enemy_Minotaur", 1f, false, false);
            spawn.Trans_enemyBossKnight = Pooled(KnightPrefab());

            // Enemy_Attack picks its behaviour by the object's name, which the pools keep.
            spawn.Trans_enemy_Archer_Arrow = Projectile("Skull_archer_arrow", 0.3f);
            spawn.Trans_enemy_Archer_Arrow_Ice = Projectile("arrow_ice", 0.3f);
            spawn.Trans_enemy_Archer_Arrow_Poison = Projectile("arrow_poison", 0.3f);
            spawn.Trans_enemy_Mage_FireBall = Projectile("Skull_mage_fire_FireBall", 0.5f);
            spawn.Trans_enemy_Mage_IceBall = Projectile("IceBall_Enemy", 0.5f);
            spawn.Trans_enemy_Mage_PoisonBall = Projectile("PoisonBall", 0.5f);
            spawn.Trans_enemy_Attack_Poison = Projectile("Enemy_Attack_Poison", 1f);
            spawn.Trans_enemyBoss_DarkBall = Projectile("Enemy_DarkBall", 0.8f);
            spawn.Trans_enemyBoss_DarkWall = Projectile("Enemy_DarkWall", 3f);
            spawn.Trans_spearIce = Projectile("Spear_ice", 0.3f);
            spawn.Trans_spearPoison = Projectile("Spear_poison", 0.3f);
            spawn.Trans_enemy_PoisonTrap = Projectile("Poison_trap", 2f);

            // SpawnManager looks for Enemy_Trap on the trap's first child.
            GameObject trap = Obj("Enemy_Trap_UpDown");
            TrapObject("Trap", trap);
            spawn.Trans_enemy_Trap_UpDown = Pooled(trap);

            GameObject gold = Obj("Gold");
            gold.AddComponent<Gold_viewDelay>();
            spawn.Trans_item_Gold = Pooled(gold);

            GameObject box = Obj("DropItemBox");
            Trigger(box, 1f);
            box.AddComponent<DropItemBox>();
            spawn.Trans_dropItemBox = Pooled(box);

            GameObject potion = Obj("DropPotion");
            Trigger(potion, 1f);
            potion.AddComponent<MeshRenderer>();
            potion.AddComponent<DropPotion>().Tex_type = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1) };
            spawn.Trans_dropPotion = Pooled(potion);

            // Boss boxes are big boxes: a big box's own roll sets up the tallies FixItemBox.Order uses.
            spawn.Trans_bossDropItemBox_Normal = Pooled(Chest("BossDropItemBox_Normal", null, FixItemBox.ItemBoxType.ItemBox_Big_1));
            spawn.Trans_bossDropItemBox_Rare = Pooled(Chest("BossDropItemBox_Rare", null, FixItemBox.ItemBoxType.ItemBox_Big_2));
            spawn.Trans_bossDropItemBox_Epic = Pooled(Chest("BossDropItemBox_Epic", null, FixItemBox.ItemBoxType.ItemBox_Big_3));
        }

        /// <summary>
        /// A pool's prefab, saved inactive: its copies wake when the pool first hands them out, not
        /// at boot, when the HUD their scripts look up in Awake may not exist yet.
        /// </summary>
        static Transform Pooled(GameObject g)
        {
            g.SetActive(false);
            return Prefab(g).transform;
        }

        static Transform Effect(string name, System.Action<GameObject> add = null)
        {
            GameObject g = Obj(name);
            g.AddComponent<ParticleSystem>();
            add?.Invoke(g);
            return Pooled(g);
        }

        static BoxCollider Trigger(GameObject g, float size, float y = 0.5f)
        {
            var box = g.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.center = new Vector3(0, y, 0);
            box.size = Vector3.one * size;
            return box;
        }

        /// <summary>
        /// A pooled enemy: the root (tag "Enemy", collider, agent, animator, Enemy_NavMeshMove), the
        /// body that explodes, the armour its types wear, the three attack points and its weapons;
        /// the animator's clips send the attack, fire, hit-end and attack-end events the script
        /// waits for. Art is blank and ~900 enemies are pooled, so the slots of GObj_enemyItem
        /// share one armour object and Trans_enemyWeapon's slots share three by role: the hand
        /// that strikes (it carries the arm hitbox), the bow, wand or glowing hand that shoots,
        /// and the shield that bursts when broken.
        /// </summary>
        static Transform EnemyPrefab(string name, float unit, bool armour, bool shoots)
        {
            GameObject g = Obj(name, null, "Enemy");
            var box = g.AddComponent<BoxCollider>();
            box.center = new Vector3(0, 1, 0); box.size = new Vector3(1.2f, 2, 0.2f);
            g.AddComponent<NavMeshAgent>().stoppingDistance = 1f;
            Animator anim = g.AddComponent<Animator>();
            // The attack is a one-frame pulse, so its events come at the clip's start.
            anim.AddClipEvent("is_attack", 1, 0f, "EnemyAttack_Animation");
            anim.AddClipEvent("is_attack", 1, 0f, "EnemyFire");
            anim.AddClipEvent("is_attack", 0, 0.5f, "EnemyEnd");
            anim.AddClipEvent("is_hit", 1, 0.3f, "HitEndPoint");
            var enemy = g.AddComponent<Enemy_NavMeshMove>();

            enemy.CS_explosion = Exploding("Body", g, false);
            enemy.Test_Mat = new[] { new Material((Shader)null), new Material((Shader)null) };
            enemy.Tex_enemyList = Enumerable.Range(0, 4).Select(i => new Texture2D(1, 1)).ToArray();
            enemy.GObj_enemyItem = new GameObject[0];
            if (armour)
            {
                GameObject piece = Obj("Armour", g);
                piece.AddComponent<SkinnedMeshRenderer>();
                enemy.GObj_enemyItem = Enumerable.Repeat(piece, 9).ToArray();
            }
            enemy.Trans_AttackPoints = shoots
                ? new[] { At("AttackPoint_C", g, 0, 1.2f * unit, 0.6f * unit), At("AttackPoint_L", g, -0.3f * unit, 1.2f * unit, 0.6f * unit), At("AttackPoint_R", g, 0.3f * unit, 1.2f * unit, 0.6f * unit) }
                : new Transform[0];
            if (shoots) enemy.Trans_AttackPoint = enemy.Trans_AttackPoints[0];

            // The hitbox reaches from 0.3 to 2.2 m in front, as far as the longest melee reach
            // (the spear's 2.5 m attack distance, measured to the hero's middle). The attack clip
            // swings it out for 0.3 s, so each swing can hit.
            GameObject hand = Obj("Hand", g, "EnemyAttack");
            hand.transform.localPosition = new Vector3(0, 1, 1.25f) * unit;
            hand.AddComponent<MeshRenderer>();
            var hit = hand.AddComponent<BoxCollider>();
            hit.isTrigger = true;
            hit.size = new Vector3(0.8f, 1, 1.9f) * unit;
            hit.enabled = false;
            anim.AddClipCurve("is_attack", 1, 0f, hit, true);
            anim.AddClipCurve("is_attack", 0, 0.3f, hit, false);
            hand.AddComponent<Enemy_Sub_ArmAttack>().Trans_root = g.transform;

            enemy.Trans_enemyWeapon = new Transform[System.Enum.GetNames(typeof(Weapon)).Length];
            foreach (Weapon w in new[] { Weapon.Hand_R, Weapon.Skull_Sword, Weapon.Orc_Mace, Weapon.Orc_Axe, Weapon.Mummy_Hand_L,
                                         Weapon.Spear, Weapon.ShieldSword, Weapon.Minor_Spear })
                enemy.Trans_enemyWeapon[(int)w] = hand.transform;
            if (shoots)
            {
                GameObject shoot = Obj("Shooter", g);
                shoot.AddComponent<MeshRenderer>();
                foreach (Weapon w in new[] { Weapon.Bow_L, Weapon.FireHand_L, Weapon.FireHand_R, Weapon.Skull_Wand, Weapon.Orc_Wand,
                                             Weapon.Skull_IceHand_L, Weapon.Skull_IceHand_R, Weapon.Skull_PoisonHand_L, Weapon.Skull_PoisonHand_R,
                                             Weapon.Orc_FireEffect, Weapon.Orc_IceEffect, Weapon.Orc_PoisonEffect, Weapon.Bow_L_Ice,
                                             Weapon.Bow_L_Poison, Weapon.Orc_SpearMage, Weapon.Orc_SpearMageIce, Weapon.Orc_SpearMagePoison })
                    enemy.Trans_enemyWeapon[(int)w] = shoot.transform;
                enemy.Trans_enemyWeapon[(int)Weapon.Shield] = Exploding("Shield", g, true).transform;
            }
            return Pooled(g);
        }

        /// <summary>A mesh that dissolves and bursts when it dies (ExplosionLimit with MeshExploder).</summary>
        static ExplosionLimit Exploding(string name, GameObject parent, bool rigid)
        {
            GameObject g = Obj(name, parent);
            if (rigid) g.AddComponent<MeshRenderer>(); else g.AddComponent<SkinnedMeshRenderer>();
            g.GetComponent<Renderer>().material = new Material(Shader.Find("Enemy"));
            g.AddComponent<MeshExploder>();
            var explosion = g.AddComponent<ExplosionLimit>();
            explosion.dissolveShader = Shader.Find("Dissolve");
            explosion.dissolvePattern = explosion.dissolvePattern_Color = explosion.dissolvePattern_ColorIce = new Texture2D(1, 1);
            return explosion;
        }

        /// <summary>An enemy projectile or trap: trigger, particles and a rigidbody (the homing kinds fly by its velocity).</summary>
        static Transform Projectile(string name, float size)
        {
            GameObject g = Obj(name, null, "EnemyAttack");
            Trigger(g, size, 0f);
            g.AddComponent<ParticleSystem>();
            g.AddComponent<Rigidbody>().useGravity = false;
            g.AddComponent<Enemy_Attack>();
            return Pooled(g);
        }

        /// <summary>A trap that springs up when the hero steps on it: its clip lasts a second.</summary>
        static GameObject TrapObject(string name, GameObject parent)
        {
            GameObject g = Obj(name, parent);
            Trigger(g, 1.5f);
            g.AddComponent<Animation>().clip = new AnimationClip { length = 1f };
            g.AddComponent<Enemy_Trap>();
            return g;
        }

        /// <summary>A chest that opens on contact (FixItemBox with its animator and trigger).</summary>
        static GameObject Chest(string name, GameObject parent, FixItemBox.ItemBoxType type)
        {
            GameObject g = Obj(name, parent);
            g.AddComponent<Animator>();
            Trigger(g, 1.5f);
            var chest = g.AddComponent<FixItemBox>();
            chest._type = type;
            bool big = type >= FixItemBox.ItemBoxType.ItemBox_Big_1;
            chest.i_getGoldMin = big ? 300 : 50;
            chest.i_getGoldMax = big ? 600 : 100;
            return g;
        }
    }
}
