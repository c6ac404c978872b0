/*
 * Provides shared helpers and nested enums for a Unity MonoBehaviour. The random helpers wrap
 * UnityEngine.Random.Range and make the integer forms include their upper bound. The x, y and z
 * properties write one axis by rebuilding the whole world position from the new value plus the
 * other two axes. They use the Vector3 builder overloads below, which copy the named components of
 * a float, Vector3, Transform or GameObject position into an otherwise zero vector. The enums hold
 * no logic, but several have implicit numbers that line up with another enum, as the notes on them
 * show.
 */
using UnityEngine;

public class Root_Common : MonoBehaviour
{
    /// <summary>
    /// Fixed HP and MP amounts, both 200.0f; being const, they are read through the type, as
    /// Root_Common.f_FixHealingValue_HP, with no instance.
    /// </summary>
    public const float f_FixHealingValue_HP = 200.0f;
    public const float f_FixHealingValue_MP = 200.0f;


    /// <summary>
    /// Both ends are included: Unity's int Random.Range excludes its max, so iEnd + 1 is passed,
    /// and iRand(1, 6) calls Range(1, 7) and yields 1 to 6. The + 1 is plain int arithmetic, so
    /// iEnd must stay below int.MaxValue.
    /// </summary>
    public int iRand(int iStart, int iEnd)
    {
        return Random.Range(iStart, iEnd + 1);
    }

    /// <summary>
    /// Same as iRand(0, iEnd): iRand(3) yields 0, 1, 2 or 3.
    /// </summary>
    public int iRand(int iEnd)
    {
        return Random.Range(0, iEnd + 1);
    }

    public float fRand(float fStart, float fEnd)
    {
        // No + 1 here, because Unity's float Random.Range already includes both ends, so fRand(0,
        // 1) can return exactly 1.0f.
        return Random.Range(fStart, fEnd);
    }

    // 1. get, set()
    #region -Transform--------------------------------------------------------------------
    public float x
    {
        // Transform.position hands back a Vector3 copy, so one axis cannot be assigned in place.
        // With position (1, 2, 3) and x = 5, X(5) is (5, 0, 0), YZ() is (0, 2, 3), and their sum
        // (5, 2, 3) is written back.
        set => transform.position = X(value) + YZ();
        get => transform.position.x;
    }

    public float y
    {
        // Same rebuild for y, where XZ() keeps x and z.
        set => transform.position = Y(value) + XZ();
        get => transform.position.y;
    }

    public float z
    {
        // Same rebuild for z, where XY() keeps x and y.
        set => transform.position = Z(value) + XY();
        get => transform.position.z;
    }

    public Vector3 xyz
    {
        set => transform.position = value;
        get => transform.position;
    }
    #endregion

    // 2. this의 Vector3()
    #region -Transform--------------------------------------------------------------------
    public Vector3 X()
    {
        // Each no-argument builder copies the named axes of this object's current world position
        // and zeroes the rest; at (1, 2, 3), X() is (1, 0, 0) and XZ() is (1, 0, 3).
        return X(transform.position.x);
    }
    public Vector3 Y()
    {
        return Y(transform.position.y);
    }
    public Vector3 Z()
    {
        return Z(transform.position.z);
    }

    public Vector3 XY()
    {
        return XY(transform.position.x, transform.position.y);
    }
    public Vector3 XZ()
    {
        return XZ(transform.position.x, transform.position.z);
    }
    public Vector3 YZ()
    {
        return YZ(transform.position.y, transform.position.z);
    }

    public Vector3 XYZ()
    {
        return transform.position;
    }

    /// <summary>
    /// The float builders are the base that the Vector3, Transform and GameObject overloads end in:
    /// named axes take the arguments and every other axis is 0, e.g. Y(4) is (0, 4, 0) and YZ(4, 7)
    /// is (0, 4, 7).
    /// </summary>
    public Vector3 X(float x)
    {
        return Vector3.right * x;
    }
    public Vector3 Y(float y)
    {
        return Vector3.up * y;
    }
    public Vector3 Z(float z)
    {
        return Vector3.forward * z;
    }

    public Vector3 XY(float x, float y)
    {
        return new Vector3(x, y, 0);
    }
    public Vector3 XZ(float x, float z)
    {
        return new Vector3(x, 0, z);
    }
    public Vector3 YZ(float y, float z)
    {
        return new Vector3(0, y, z);
    }

    public Vector3 XYZ(float x, float y, float z)
    {
        return new Vector3(x, y, z);
    }

    public Vector3 X(Vector3 _Vec3)
    {
        return X(_Vec3.x);
    }
    public Vector3 Y(Vector3 _Vec3)
    {
        return Y(_Vec3.y);
    }
    public Vector3 Z(Vector3 _Vec3)
    {
        return Z(_Vec3.z);
    }

    public Vector3 XY(Vector3 _Vec3)
    {
        return XY(_Vec3.x, _Vec3.y);
    }
    public Vector3 XZ(Vector3 _Vec3)
    {
        return XZ(_Vec3.x, _Vec3.z);
    }
    public Vector3 YZ(Vector3 _Vec3)
    {
        return YZ(_Vec3.y, _Vec3.z);
    }

    /// <summary>
    /// The Transform overloads read _Trans.position, the world position rather than localPosition,
    /// and use _Trans with no null check, so a null argument throws.
    /// </summary>
    public Vector3 X(Transform _Trans)
    {
        return X(_Trans.position.x);
    }
    public Vector3 Y(Transform _Trans)
    {
        return Y(_Trans.position.y);
    }
    public Vector3 Z(Transform _Trans)
    {
        return Z(_Trans.position.z);
    }

    public Vector3 XY(Transform _Trans)
    {
        return XY(_Trans.position);
    }
    public Vector3 XZ(Transform _Trans)
    {
        return XZ(_Trans.position);
    }
    public Vector3 YZ(Transform _Trans)
    {
        return YZ(_Trans.position);
    }

    public Vector3 XYZ(Transform _Trans)
    {
        return _Trans.position;
    }

    /// <summary>
    /// The GameObject overloads read _GObj.transform the same way and likewise need a non-null
    /// argument.
    /// </summary>
    public Vector3 X(GameObject _GObj)
    {
        return X(_GObj.transform.position.x);
    }
    public Vector3 Y(GameObject _GObj)
    {
        return Y(_GObj.transform.position.y);
    }
    public Vector3 Z(GameObject _GObj)
    {
        return Z(_GObj.transform.position.z);
    }

    public Vector3 XY(GameObject _GObj)
    {
        return XY(_GObj.transform.position);
    }
    public Vector3 XZ(GameObject _GObj)
    {
        return XZ(_GObj.transform.position);
    }
    public Vector3 YZ(GameObject _GObj)
    {
        return YZ(_GObj.transform.position);
    }

    public Vector3 XYZ(GameObject _GObj)
    {
        return _GObj.transform.position;
    }
    #endregion

    #region Public Enum
    /// <summary>
    /// EClass_Null is 0, so an EnemyClass field that is never assigned holds it.
    /// </summary>
    public enum EnemyClass
    {
        EClass_Null,

        EClass_Easy,
        EClass_Normal,
        EClass_Hard,
        EClass_Stealth,
    }

    public enum PlayerSkillType
    {
        Fire_Ball,
        Fire_Wall,
        Fire_ofRing
    }

    /// <summary>
    /// Members are numbered by position: Gold100 is 5, Btn_Yes 15, NULL 17, JewelGold100 18. Each
    /// Jewel entry is 16 above the JewelBuffList entry for the same amount, e.g. JewelGold100 (18)
    /// against JewelBuffList.Gold100 (2), so an int cast between the two enums does not keep the
    /// name.
    /// </summary>
    public enum BuffList
    {
        Gold25,
        Exp25,
        Life25,
        Mana25,
        Rush10,

        Gold100,
        Exp100,
        Life100,
        Mana100,
        Rush25,

        Jewel1,

        HPPotion3,
        MPPotion3,

        GetGold5000,

        SkillPoint1,

        Btn_Yes,
        Btn_No,
        NULL,
        JewelGold100,
        JewelExp100,
        JewelLife100,
        JewelMana100,
        JewelGold200,
        JewelExp200,
        JewelLife200,
        JewelMana200,
    }

    public enum JewelBuffList
    {
        Btn_Yes,
        Btn_No,

        Gold100,
        Exp100,
        Life100,
        Mana100,

        Gold200,
        Exp200,
        Life200,
        Mana200,
    }

    public enum EnemyWeaponType
    {
        Normal,
        Skull_Sword,
        Skull_Staff,
        Skull_
    }

    public enum ItemGrade
    {
        Normal,
        Rare,
        Epic
    }

    public enum ItemType
    {
        Item_Gold,
        Item_Potion_HP,
        Item_Potion_MP,
        Item_RING,
        Item_STAFF,
        Item_AMULET
    }

    /// <summary>
    /// Restarts at 0, so each wearable name is 3 below its ItemType twin: Item_RING is 3 in
    /// ItemType and 0 here.
    /// </summary>
    public enum ItemType_WearItem
    {
        Item_RING,
        Item_STAFF,
        Item_AMULET,
    }

    /// <summary>
    /// The Enter scenes of the four levels per area take 0 to 11 and their Finish scenes 12 to 23,
    /// so a Finish value is its Enter value plus 12, e.g. Level_1_2_catacomb_Enter is 5 and its
    /// Finish is 17. The boss scenes then alternate Enter and Finish from 24 to 29, and Home_Town
    /// is 30.
    /// </summary>
    public enum SceneType
    {
        Level_0_1_cave_Enter,
        Level_0_2_cave_Enter,
        Level_0_3_cave_Enter,
        Level_0_4_cave_Enter,
        Level_1_1_catacomb_Enter,
        Level_1_2_catacomb_Enter,
        Level_1_3_catacomb_Enter,
        Level_1_4_catacomb_Enter,
        Level_2_1_dungeon_Enter,
        Level_2_2_dungeon_Enter,
        Level_2_3_dungeon_Enter,
        Level_2_4_dungeon_Enter,

        Level_0_1_cave_Finish,
        Level_0_2_cave_Finish,
        Level_0_3_cave_Finish,
        Level_0_4_cave_Finish,
        Level_1_1_catacomb_Finish,
        Level_1_2_catacomb_Finish,
        Level_1_3_catacomb_Finish,
        Level_1_4_catacomb_Finish,
        Level_2_1_dungeon_Finish,
        Level_2_2_dungeon_Finish,
        Level_2_3_dungeon_Finish,
        Level_2_4_dungeon_Finish,

        Level_0_5_caveBoss_Enter,
        Level_0_5_caveBoss_Finish,
        Level_1_5_catacombBoss_Enter,
        Level_1_5_catacombBoss_Finish,
        Level_2_5_dungeonBoss_Enter,
        Level_2_5_dungeonBoss_Finish,

        Home_Town,
        GateWay,
        
        GoTitle,
        EventDungeon,

        DungeonCastle,

    }

    /// <summary>
    /// Skills come in runs of five per element: fire 0 to 4, ice 5 to 9 and lightning 10 to 14,
    /// then Error_Null 15 and AllSkill 16. A SkillName field that is never assigned holds FireBall
    /// (0), not Error_Null.
    /// </summary>
    public enum SkillName
    {
        FireBall,
        FireInferno,
        FireWall,
        FireRingOfFire,
        FireMeteor,

        IceBall,
        IceFrost,
        IceFreezing,
        IceBlast,
        IceBlizzard,

        Lightning,
        LightningArrow,
        LightningConfuse,
        LightningNova,
        LightningThunderstorm,

        Error_Null,

        AllSkill,

        // The three character types 0..2 (a hero's element), as the title's tables index them.
        fire = 0,
        /// <summary>
        /// These names reuse values from the start of the list: fire equals FireBall (0), ice
        /// equals FireInferno (1) and lightning equals FireWall (2), so a switch cannot list both
        /// names of a pair as cases. An element's value times 5 gives its first skill, e.g. ice 1
        /// times 5 is IceBall 5.
        /// </summary>
        ice,
        lightning
    }

    /// <summary>
    /// Values run by position from Enemy_Skull 0 to DropPotion 54, so a member inserted before the
    /// end renumbers every member after it.
    /// </summary>
    public enum SpawnList
    {
        Enemy_Skull,
        Enemy_Skull_Archar,
        Enemy_Skull_Mage,
        Enemy_Skull_Sword,
        Enemy_Skull_MageStaff,
        Enemy_Orc_TypeA,
        Enemy_Orc_TypeA_Mace,
        Enemy_Orc_TypeB,
        Enemy_Orc_TypeB_Axe,
        Enemy_Orc_Mage,
        Enemy_Orc_MageStaff,
        Enemy_Zombie_TypeA,
        Enemy_Zombie_TypeB,
        Enemy_Zombie_TypeC,
        Enemy_Skull_Poison,
        Enemy_Mummy,
        Enemy_Skull_Bomb,
        Enemy_BossKnight,
        Enemy_BossSummoner,
        Enemy_BossLast,
        Hit_Fire,
        Enemy_AttackType_Arrow,
        Enemy_AttackType_FireBall,
        Enemy_AttackType_Poison,
        EnemyBoss_DarkBall,
        EnemyBoss_DarkWall,

        DropItemBox,
        Gold,

        Enemy_Trap_UpDown,
        Enemy_PoisonTrap,
        BossDropItemBox_Normal,
        BossDropItemBox_Rare,
        BossDropItemBox_Epic,

        Enemy_SpawnEffect,
        Enemy_AttackType_IceBall,
        Enemy_AttackType_PoisonBall,
        Enemy_AttackType_IceArrow,
        Enemy_AttackType_PoisonArrow,

        Enemy_AttackType_IceSpear,
        Enemy_AttackType_PoisonSpear,
        Enemy_Skull_Archar_Ice,
        Enemy_Skull_Archar_Poison,
        Enemy_Skull_IceMage,
        Enemy_Skull_PoisonMage,
        Enemy_Orc_IceMage,
        Enemy_Orc_PoisonMage,
        Enemy_Skull_Spear,
        Enemy_Orc_Spear,
        Enemy_Orc_SpearMage_Ice,
        Enemy_Orc_SpearMage_Poison,
        Enemy_Skull_Shielder,
        Enemy_Orc_Shielder,
        Enemy_Minotaur_Spear,

        Enemy_MagicProtectShield,

        DropPotion
    }

    public enum UIBtnType
    {
        Puase,
        Skill_no1,
        Skill_no2,
        Fever,

        HPPotion,
        MPPotion,

        Inventory,
        SkillWindow,
        SkillFireType,
        SkillIceType,
        SkillLightingType
    }

    public enum TitleBtnName
    {
        GameStart,
        NewGame,
        Play,
        Delete,
        Generate,
        GenerateWindow_Prev,
        GenerateWindow_Next,
        GenerateWindow_Exit,
        Delete_YES,
        Delete_NO
    }

    public enum TitleMenuName
    {
        MainPage,
        SelectPage,
        StoryPage,
        LoadingPage
    }

    /// <summary>
    /// Numbered apart from UIPauseBtnType: Btn_Revival is 4 here, while BTN_Revival is 5 there,
    /// where BTN_ADView takes 4.
    /// </summary>
    public enum UIPauseType
    {
        Btn_Pause,
        Btn_Resume,
        Btn_GoTitle,
        Btn_ReStart,
        Btn_Revival,
        beShort_Jewel,
        Btn_Revival_AD,
        State_Die,
        LodingADView,

    }

    public enum UIScrollType
    {
        InventoryWindow,
        StoreWindow
    }

    public enum UISkillType
    {
        BaseSkill_1,
        BaseSkill_1_Passive,
        BaseSkill_2,
        BaseSkill_2_Passive,

        Skill_1,
        Skill_2,
        Skill_3,

        Passive_healthup,
        Passive_manaup,
        Passive_rush,
        Passive_focus,
        Passive_resist,
        Passive_battlemage,
        Passive_fastcast,

        Skill_Fire,
        Skill_Ice,
        Skill_Lighting
    }

    public enum UIUpdateType
    {
        HP,
        MP,
        Experience,
        LV
    }

    public enum UIWindowType
    {
        Btn_Exit,
        Btn_Char,
        Btn_Item,
        Btn_Skill,

        Btn_NULL,
        Btn_Store,

        Btn_Left,
        Btn_Right,

        Btn_Inventory_EQUIP,
        Btn_Inventory_DELETE,

        Btn_Store_Sell,
        Btn_Store_Buy,

        Btn_Portal,
        Btn_GateWayExit,
    }

    /// <summary>
    /// The button entries take 0 to 13 and the panel entries 14 to 18, so adding a button before
    /// the panels moves their values.
    /// </summary>
    public enum UIWindowOtherType
    {
        JewelShop,
        AD_Buff,
        AD_EventDungeon,
        Trade_GoldForExp,
        Reset_SkillPoint,
        Exit,
        Reset_SkillPoint_Yes,
        Reset_SkillPoint_No,
        BuffExit,
        Btn_JewelBuffShop,
        JewelBuffExit,
        AD_Dungeon_Castle,
        TradeGoldExp_Yes,
        TradeGoldExp_No,

        // Panels that UIManager opens itself.
        Q_SkillPoint_Reset,
        Success_Trade,
        Fail_Trade,
        Trade1s,
        Fail_Jewel
    }

    public enum NPC_Menus
    {
        Store,
        ads,
        SkillPointReset,
        GoldTradeExp,
    }

    public enum JewelShopMenu
    {
        BuyJewel_10,
        BuyJewel_30,
        BuyJewel_50,

        BuyGold_1000,
        BuyGold_5000,
        BuyGold_10000,

        Buy_Bag,
        BuySkillPoint_1,
        Buy_GoldDouble,

        Buy_DungeonKey,
        Btn_Buy
    }

    /// <summary>UIManager.UIPauseBtn_Menus, in this order.</summary>
    public enum UIPauseBtnType
    {
        IMG_Pause,
        BTN_Resume,
        Btn_GoTitle,
        BTN_ReStart,
        BTN_ADView,
        BTN_Revival,
        Btn_Revival_NoJewel
    }

    /// <summary>UIManager.UIBtn_Menus's skill buttons, at their UIBtnType places.</summary>
    public enum SkillBtnType
    {
        /// <summary>
        /// Starting at 1 makes Skill_no1 and Skill_no2 equal UIBtnType.Skill_no1 (1) and
        /// UIBtnType.Skill_no2 (2).
        /// </summary>
        Skill_no1 = 1,
        Skill_no2,
        Skill_no3
    }

    /// <summary>UIManager.UI_potionCount: the potion buttons' counts, as UICharPotionCount.</summary>
    public enum PotionBtnType
    {
        UI_PotionNumHP,
        UI_PotionNumMP
    }

    /// <summary>
    /// UIManager.UI_getPotionView (0, 1) and the item window's counts in UI_potionCount (2, 3, after
    /// the buttons' PotionBtnType).
    /// </summary>
    public enum PotionViewType
    {
        /// <summary>
        /// The explicit values pair with UICharPotionCount: 0 and 1 match HP_Count and Mp_Count,
        /// and 2 and 3 match ItemHP_Count and ItemMP_Count.
        /// </summary>
        UI_GetPotionView_HP = 0,
        UI_GetPotionView_MP = 1,
        UI_PotionCount_HP = 2,
        UI_PotionCount_MP = 3
    }

    public enum UICharPotionCount
    {
        HP_Count,
        Mp_Count,

        ItemHP_Count,
        ItemMP_Count
    }

    /// <summary>
    /// Values run by position, Gold 0 to DungeonKey 15, so any value stored as an int would read as
    /// a different entry after a member is inserted before the end.
    /// </summary>
    public enum SM_SaveList
    {
        Gold,
        Exp,
        LV,
        SkillPoint,

        DeathCount,
        PlayTime,

        SkillType,
        SkillLV,

        LastSceneIndex,

        PotionHP,
        PotionMP,

        Jewel,

        AddBag,
        ADViewCount,
        GoldDouble,

        DungeonKey
    }

    public enum AudioStateType
    {
        BGM_Town,
        BGM_Death,
        BGM_Ending,
        BGM_Boss,
        BGM_Cave,

        BGM_Catacomb,
        BGM_Dungeon,

        Effect_P_Hit,
        /// <summary>
        /// The player skill sounds from Effect_P_S_FireBall (8) to Effect_P_S_LightningThunderstorm
        /// (22) keep SkillName's order, so each is its SkillName value plus 8, e.g. IceBall 5 and
        /// Effect_P_S_IceBall 13.
        /// </summary>
        Effect_P_S_FireBall,
        Effect_P_S_Inferno,
        Effect_P_S_FireWall,
        Effect_P_S_RingOfFire,
        Effect_P_S_Meteor,
        Effect_P_S_IceBall,
        Effect_P_S_IceFrost,
        Effect_P_S_IceFreezing,
        Effect_P_S_IceBlast,
        Effect_P_S_IceBlizzard,
        Effect_P_S_Lightning,
        Effect_P_S_LightningArrow,
        Effect_P_S_LightningConfuse,
        Effect_P_S_LightningNova,
        Effect_P_S_LightningThunderstorm,

        Effect_E_Hit,
        Effect_E_Attack,
        Effect_E_A_Fire,
        Effect_E_A_Arrrow,
        Effect_E_Trap,

        Effect_LockDoor,
        Effect_CharLVUp,

        Effect_DropItem,
        Effect_DropGold,

        Effect_BtnClick,
        Effect_ShopAppear,
        Effect_GateWay,
        Effect_BossSword,
        Effect_BossTurn,

        Effect_Enemy_Minotaur
    }



    #endregion
}
