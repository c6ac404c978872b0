// The session's prefabs that Start_info instantiates once at boot and that live across scenes:
// the SuperManager, the hero (with the joysticks), the sound, spawn, portal and ad managers, the
// camera rig and the HUD (NGUI root, UI camera, UIManager and every window it drives).
using System;
using System.Linq;
using UnityEngine;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>In the order Start_info makes them: each one's Awake finds the ones before it.</summary>
        static GameObject[] SessionPrefabs() => new[]
        {
            HeroPrefab(), SoundCenterPrefab(), SpawnCenterPrefab(), PortalManagerPrefab(), ADManagerPrefab(), PlayerCamPrefab(), HudPrefab()
        };

        /// <summary>
        /// SuperManager carries PlayerInfo. Unlike the other session objects it is not made through
        /// Kept, and SessionPrefabs does not list it.
        /// </summary>
        static GameObject SuperManagerPrefab()
        {
            GameObject g = Obj("SuperManager", null, "SuperManager");
            g.AddComponent<PlayerInfo>();
            return Prefab(g);
        }

        /// <summary>Where the hero stands in Town, as PlayerControl.MoveScene places him there.</summary>
        public static readonly Vector3 TownSpawn = new Vector3(35, 0, -7.4f);

        /// <summary>Walls that the camera fades while they hide the hero sit on this layer with this look.</summary>
        public const int WallLayer = 9;
        /// <summary>
        /// Looked up once, when Scenes is first used. PlayerCamPrefab hands it to the wall fader as
        /// Shader_BG.
        /// </summary>
        public static readonly Shader WallShader = Shader.Find("Wall");

        /// <summary>
        /// Tags the new root object and adds Dont_Destroy. Every manager, the hero, the camera rig
        /// and the HUD root go through this.
        /// </summary>
        static GameObject Kept(string name, string tag)
        {
            GameObject g = Obj(name, null, tag);
            g.AddComponent<Dont_Destroy>();
            return g;
        }

        // ---- the hero ------------------------------------------------------------------------------

        static GameObject HeroPrefab()
        {
            GameObject g = Kept("Player_", "Player_");
            // The hero starts at TownSpawn.
            g.transform.position = TownSpawn;
            var box = g.AddComponent<BoxCollider>();
            box.center = new Vector3(0, 1, 0); box.size = new Vector3(1, 2, 1);
            g.AddComponent<Rigidbody>().isKinematic = true;
            g.AddComponent<NavMeshAgent>();
            Animator anim = g.AddComponent<Animator>();
            // Each call ties an animator name to a method on the hero. For example, "is_attack"
            // leads to Use_baseSkill and "is_die" to PlayerEvent_Die.
            anim.AddClipEvent("is_attack", 1, 0.2f, "Use_baseSkill");
            anim.AddClipEvent("is_attack_2", 1, 0.2f, "Use_baseSkill_2");
            anim.AddClipEvent("Tis_skill_1", 1, 0.5f, "UseSkill_1");
            anim.AddClipEvent("Tis_skill_2", 1, 0.5f, "UseSkill_2");
            anim.AddClipEvent("Tis_fever", 1, 0.8f, "UseFeverSkill");
            anim.AddClipEvent("is_die", 1, 1.0f, "PlayerEvent_Die");
            anim.AddClipEvent("is_hit", 1, 0.3f, "HitEvent");
            g.AddComponent<ItemEffect>();
            var player = g.AddComponent<PlayerControl>();
            player.Anim_this = anim;
            // Four fire points in local space, all 1 m up: one centered and two 0.3 m to the sides
            // at 0.6 m forward, plus one at 0.8 m forward.
            player.Trans_skillFirePoint = new[]
            {
                At("FirePoint_0", g, 0, 1, 0.6f), At("FirePoint_1", g, 0.3f, 1, 0.6f), At("FirePoint_2", g, -0.3f, 1, 0.6f), At("FirePoint_3", g, 0, 1, 0.8f)
            };
            player.Trans_skillFireWallPoint = At("FireWallPoint", g, 0, 0, 3);
            // One prefab per SkillName value 0 to 14, so Trans_skills[(int)name] is that skill.
            // f_skillDelays has the same length.
            player.Trans_skills = Enumerable.Range(0, 15).Select(i => SkillPrefab((Root_Common.SkillName)i).transform).ToArray();
            player.f_skillDelays = new float[15];
            player.Trans_lvupEffect = Prefab(LvUpEffect()).transform;
            player.Trans_CharImage_Weapon = new[] { At("Weapon_Fire", g), At("Weapon_Ice", g), At("Weapon_Lightning", g) };
            player.Texture_CharImage = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
            player.Mat_CharImage = new Material((Shader)null);

            // Both sticks sit under JoyStick_move and send to the hero. Host.Stick finds them by
            // their tags JoyStick_L and JoyStick_R among the hero's children.
            GameObject sticks = Obj("JoyStick_move", g, "JoyStick_move");
            foreach (string tag in new[] { "JoyStick_L", "JoyStick_R" })
                Make<EasyJoystick>(tag, sticks, tag).receiverGameObject = g;
            return Prefab(g);
        }

        /// <summary>
        /// Makes a named child at a local offset. The offset defaults to the parent's origin.
        /// </summary>
        static Transform At(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
        {
            Transform t = Obj(name, parent).transform;
            t.localPosition = new Vector3(x, y, z);
            return t;
        }

        static GameObject LvUpEffect()
        {
            var g = Obj("LvUpEffect");
            // The level-up effect is given a one-second DestroyAfterTime.
            g.AddComponent<DestroyAfterTime>().waitTime = 1f;
            return g;
        }

        static GameObject SkillPrefab(Root_Common.SkillName type)
        {
            GameObject g = Obj(type.ToString(), null, "PlayerSkill");
            var box = g.AddComponent<BoxCollider>();
            box.isTrigger = true;
            g.AddComponent<Rigidbody>().isKinematic = true;
            var particles = g.AddComponent<ParticleSystem>();
            // The streams and the lasting fields hurt through their particles, again and again.
            particles.sendCollisionMessages = type == Root_Common.SkillName.FireInferno || type == Root_Common.SkillName.IceFrost || type == Root_Common.SkillName.Lightning ||
                                              type == Root_Common.SkillName.FireWall || type == Root_Common.SkillName.IceFreezing || type == Root_Common.SkillName.LightningConfuse;
            var skill = g.AddComponent<Player_Skill>();
            skill.CurSkillType = type;
            switch (type)
            {
                case Root_Common.SkillName.FireBall: skill.f_speed = 10; skill.f_lifeTime = 1.5f; break;
                case Root_Common.SkillName.IceBall: skill.f_speed = 8; skill.f_lifeTime = 1.5f; break;
                case Root_Common.SkillName.LightningArrow: skill.f_speed = 15; skill.f_lifeTime = 1f; break;
                case Root_Common.SkillName.Lightning:
                    g.AddComponent<DigitalRuby.ThunderAndLightning.LightningBoltScript>();
                    // Lightning also gets a LightningBoltScript, whose active bolts Host.Show
                    // counts. Its box is 3 m long and centered 1.5 m ahead, so it covers 0 to 3 m
                    // forward.
                    box.center = new Vector3(0, 0, 1.5f); box.size = new Vector3(1, 1, 3); break;
                case Root_Common.SkillName.FireInferno:
                case Root_Common.SkillName.IceFrost:
                    // FireInferno and IceFrost get the same 3 m box but keep whatever f_lifeTime
                    // Player_Skill starts with.
                    box.center = new Vector3(0, 0, 1.5f); box.size = new Vector3(1, 1, 3); break;
                case Root_Common.SkillName.FireRingOfFire:
                case Root_Common.SkillName.FireMeteor:
                    box.size = new Vector3(6, 1, 6); skill.f_lifeTime = 3; break;
                case Root_Common.SkillName.LightningNova: skill.f_lifeTime = 2; break;
                case Root_Common.SkillName.IceBlast:
                case Root_Common.SkillName.LightningConfuse: skill.f_lifeTime = 3; break;
                default: skill.f_lifeTime = 5; break;
            }
            return Prefab(g);
        }

        // ---- managers --------------------------------------------------------------------------------

        static GameObject SoundCenterPrefab()
        {
            GameObject g = Kept("SoundCenter", "SoundCenter");
            g.AddComponent<AudioSource>();
            var sound = g.AddComponent<SoundManger>();
            string[] names = Enum.GetNames(typeof(Root_Common.AudioStateType));
            // Splits the AudioStateType names at Effect_P_Hit. Names before it become 60-second
            // BGM clips, and it and every name after it become 0.5-second effects. This holds only
            // while GetNames order matches the enum's values. For example, if Effect_P_Hit is 5,
            // the first five names are BGMs.
            int effects = (int)Root_Common.AudioStateType.Effect_P_Hit;
            sound.AudioClip_bgms = names.Take(effects).Select(n => Clip(n, 60f)).ToArray();
            sound.AudioClip_effects = names.Skip(effects).Select(n => Clip(n, 0.5f)).ToArray();
            GameObject effect = Obj("Sound_Effect");
            effect.AddComponent<AudioSource>();
            effect.AddComponent<Sound_Effect>();
            sound.Trans_effectSound = Prefab(effect).transform;
            return Prefab(g);
        }

        static GameObject SpawnCenterPrefab()
        {
            GameObject g = Kept("SpawnCenter", "SpawnCenter");
            SpawnPrefabs(g.AddComponent<SpawnManager>());
            return Prefab(g);
        }

        static GameObject PortalManagerPrefab()
        {
            GameObject g = Kept("PortalManager", "PortalManager");
            g.AddComponent<PortalManager>();
            return Prefab(g);
        }

        static GameObject ADManagerPrefab()
        {
            GameObject g = Kept("ADManager", "ADManager");
            g.AddComponent<ADMediationManager>();
            return Prefab(g);
        }

        static GameObject PlayerCamPrefab()
        {
            GameObject g = Kept("PlayerCam", "PlayerCam");
            g.AddComponent<AttachCam>();
            var cam = Make<Camera>("Main Camera", g, "MainCamera");
            // The camera sits 12 m above and 8 m behind the rig, pitched 55° down.
            cam.transform.localPosition = new Vector3(0, 12, -8);
            cam.transform.localEulerAngles = new Vector3(55, 0, 0);
            var fade = cam.gameObject.AddComponent<Test_1Sample>();
            fade.distance = 14f;
            // 1 << 9 gives the mask 512, which selects only WallLayer. Host.Show reports as
            // "see-through" any wall renderer on that layer whose material alpha is below 0.99.
            fade.collisionAlphaLayers = 1 << WallLayer;
            fade.Shader_BG = WallShader;
            fade.Shader_use = Shader.Find("Transparent");
            return Prefab(g);
        }
    }
}
