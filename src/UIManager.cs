/*
 * Runs the in-game HUD and most of the character's numbers: the HP, MP and experience bars,
 * level-ups, gold and jewel counts, potions, skill levels, the pause, death and revival screens,
 * and the tables of skill costs, skill damage and enemy stats. Current energy lives in
 * f_charEnergy, and every HP or MP change goes through Set_UIUpdateType, which clamps the value,
 * refreshes the bar and clears is_play when HP reaches zero. Once is_play is false, the UIUpdate
 * regeneration loop stops and potions, skills and enemy damage become no-ops until a restart or
 * revival sets it again. Skill levels in i_SkillLV already include item bonuses, so the mana and
 * damage tables read them directly, while SkillLV_Original strips the bonuses back out. Many
 * setters also save their value through the PlayerInfo object when one was found by tag. Awake
 * must run Init before any energy or skill array is touched, and Init_Prev_CharData repeats that
 * setup to start a fresh run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////
// UIManager is one of the main scripts and it is the central
// script for the whole project.
// This script handles practically everything; interface, audio,
// state of UI screens, computing loot, levelling-up...
/////////////////////////////////////////////////////////////////////

public class UIManager : Root_Common
{
    /// <summary>
    /// HUD buttons indexed by casting UIBtnType or SkillBtnType values to int. Start gives the two
    /// skill buttons, both potion buttons and the fever button their cooldowns, and the
    /// skill-upgrade methods flip Set_UsedSkill on the three skill buttons.
    /// </summary>
    public UIBtn[] UIBtn_Menus;
    /// <summary>
    /// Buttons and images of the pause and death overlay, indexed by UIPauseBtnType. PauseCenter,
    /// Searching and Revival_notEnoughJewel each decide which of them are active, so the overlay's
    /// look depends on which of those ran last.
    /// </summary>
    public UI_PauseBtn[] UIPauseBtn_Menus;

    /// <summary>
    /// Bar sprites indexed by UIUpdateType. Each fillAmount is current value divided by maximum, so
    /// a bar reads 1 when full and 0 when empty.
    /// </summary>
    public UISprite[] UI_charState;
    /// <summary>
    /// Potion count labels. The same array is indexed by PotionBtnType for the button labels and by
    /// PotionViewType for the inventory labels, so both enums must map into this one array without
    /// clashing.
    /// </summary>
    public UILabel[] UI_potionCount;
    /// <summary>
    /// The floating "+N" labels shown when potions are gained, indexed by PotionViewType and
    /// animated by GetPotionView.
    /// </summary>
    public UILabel[] UI_getPotionView;

    /// <summary>
    /// NPC menu windows indexed by NPC_Menus. UINPCWindow opens one by index, and UINPCWIndow_Init
    /// closes every active one.
    /// </summary>
    public GameObject[] GObj_NPC;
    /// <summary>
    /// Secondary windows (shops, trade, skill reset, results) indexed by UIWindowOtherType.
    /// UIWindowOther_Init hides all that are active.
    /// </summary>
    public GameObject[] GObj_uiWindowOther;

    /// <summary>
    /// Jewel labels. Jewel_View writes indices 0 to 3, so this array needs at least four entries.
    /// </summary>
    public UILabel[] UI_Jewels;

    public UILabel UI_ADViewCount;

    /// <summary>
    /// True while the character is alive and the HUD accepts changes. Set_UIUpdateType clears it
    /// when HP falls to the minimum, and while it is false HP, MP, potions, skill casts and enemy
    /// hits are all ignored. Restart, revival and UIUpdate set it again.
    /// </summary>
    public bool is_play;
    /// <summary>
    /// Backing value for DeathCount; the property saves it when a PlayerInfo object is present.
    /// </summary>
    public int i_DeathCount;
    /// <summary>
    /// Amount added to HP and MP on every frame by UIUpdate, indexed by UIUpdateType. Only two
    /// slots are allocated, so only HP and MP may index it. It starts at the base rates, and item,
    /// buff and passive options add to it.
    /// </summary>
    public float[] f_naturalHealing;
    /// <summary>
    /// Current HP, MP and experience indexed by UIUpdateType. Init allocates four slots.
    /// </summary>
    public float[] f_charEnergy;

    /// <summary>
    /// Unspent skill points. Read and written through CharSkillPoint so the label, the blink and
    /// the save stay in step.
    /// </summary>
    int i_charSkillPoint;
    public UILabel UI_charSkillPoint;

    /// <summary>
    /// Character level, starting at 0. It also indexes f_charLVExpMaxs, and
    /// Set_CharExp_Accumulation stops raising it at 40.
    /// </summary>
    int i_charLV;
    public UILabel UI_charLV;
    /// <summary>
    /// Level-up banner. CharLvUp_Effect_Animation shows it for one second.
    /// </summary>
    public UISprite UI_charLVUpImage;

    /// <summary>
    /// Experience needed to leave each level: leaving level N costs f_charLVExpMaxs[N], and the
    /// excess carries over. Filled by Init with 41 entries, one for each level from 0 to 40.
    /// </summary>
    float[] f_charLVExpMaxs;
    /// <summary>
    /// Maximum HP, MP and experience indexed by UIUpdateType. Awake sets the starting caps, and
    /// Setting_HPMPBar replaces the HP and MP caps from the life-up and mana-up levels.
    /// </summary>
    float[] f_energyMax;
    /// <summary>
    /// Floor for every energy value; Init sets it to 0. HP at or below it counts as death.
    /// </summary>
    float f_energyMin;

    /// <summary>
    /// Pause flag checked by UIUpdate. Coroutines still run each frame while Time.timeScale is 0,
    /// and the per-frame regeneration is not scaled by time, so this flag is what actually stops
    /// regeneration during a pause.
    /// </summary>
    bool is_puase;

    /// <summary>
    /// Player controller, found by the "Player_" tag in Awake, Start or the level-up effect,
    /// whichever needs it first.
    /// </summary>
    PlayerControl CS_player;
    /// <summary>
    /// Save and load object, found by the "SuperManager" tag. It may be absent, so every save call
    /// is guarded by a null check.
    /// </summary>
    PlayerInfo CS_superManager;
    /// <summary>
    /// Sound player, found by tag in Start. Calls made before Start, such as the click in
    /// UIWindow_Center, check it for null.
    /// </summary>
    SoundManger CS_soundManager;
    
    /// <summary>
    /// Left and right joystick objects, found by tag in Init. Index 1 is the right stick, whose
    /// touch texture shows the selected base skill.
    /// </summary>
    GameObject[] GObj_joystick;
    /// <summary>
    /// Touch textures for the right joystick, two for each element: fire uses 0 and 1, ice 2 and 3,
    /// lightning 4 and 5. The first of each pair goes with BaseSkill_1 and the second with
    /// BaseSkill_2.
    /// </summary>
    public Texture2D[] Tex_joystick;

    /// <summary>
    /// Scroll lists indexed by UIScrollType. The inventory list is shown with the item and store
    /// windows, and the store list only with the store.
    /// </summary>
    public GameObject[] GObj_ScrollList;

    /// <summary>
    /// Main windows indexed by UIWindowType. Entry 0 is also shown beside every window except the
    /// store, and the parent of entry 1 is the shared container that UIWindow_Init hides.
    /// </summary>
    public GameObject[] GObj_UIWindow;
    /// <summary>
    /// Window currently open, or Btn_NULL when none. UiWindowEnable uses it to hide the previous
    /// window, and UIWindow_Control steps from it.
    /// </summary>
    public UIWindowType CurUiWindowType;

    public UISlider UISlider_BossHPBar;

    public GateWayList CS_GateWay;

    /// <summary>
    /// Index of the last scene reached, saved through LastHaveSeen and passed to the gateway list
    /// when it is refreshed.
    /// </summary>
    int i_lastHaveSeen_SceneIndex;

    //Description_SkillName
    bool is_description;
    /// <summary>
    /// Seconds the skill description has been shown. SkillDescription resets it to 0 so that
    /// tapping another icon keeps the tooltip up for another three seconds.
    /// </summary>
    float _f_descriptionTime;
    /// <summary>
    /// Local tooltip offsets indexed by UISkillType, built on first use by
    /// Init_Skill_DescriptionPos.
    /// </summary>
    Vector3[] Vec3_descriptionPos;
    public UISprite UI_description;

    /// <summary>
    /// True from Portal_Call until PortalCancle or LoadingPage clears it. It stops a second portal
    /// channel from starting and is reported by Check_UsePortal.
    /// </summary>
    bool is_portal;
    public UISprite UI_portal;
    PortalManager CS_portalManager;

    public ADMediationManager CS_ADManager;
    public UISprite UI_loading;
    public UISprite UI_noADs;
    /// <summary>
    /// Sprite names the loading image cycles through while an ad is searched for; Awake fills
    /// exactly three, matching the three-step cycle in Searching.
    /// </summary>
    public string[] Str_loadingName;
    /// <summary>
    /// Loop flag of the Searching coroutine. Each ad result coroutine clears it, which ends the
    /// loading animation.
    /// </summary>
    public bool is_Searching;

    public Transform Trans_viewHitDamagePos;
    public Transform Trans_viewHitDamage;
    /// <summary>
    /// Pool of floating damage labels. Start creates 50 under Trans_viewHitDamagePos,
    /// SkillDamageView_Rest returns them, and OnApplicationQuit disposes the pool.
    /// </summary>
    public Memory_Pool Pool_viewHitDamage;

    //////
    public UISprite UI_skillTypeCharView;
    public UISprite UI_skillTypeName;

    /// <summary>
    /// One skill book per skill slot. Slots 0 to 6 hold the element's skills and slots 7 to 13 the
    /// passives. Its length sets the size of all three per-slot level arrays in Init.
    /// </summary>
    public SkillBook[] SkillTree;

    /// <summary>
    /// Level of each skill slot, including any item bonuses already applied; 0 means not learned.
    /// Every mana, damage and regeneration table reads this value.
    /// </summary>
    int[] i_SkillLV;

    /// <summary>
    /// Per slot, whether the item bonuses have already been added to i_SkillLV. The bonus methods
    /// subtract the old bonus before adding the new one only when this is set, so bonuses are not
    /// counted twice. One flag covers both the all-skill and the per-slot bonus.
    /// </summary>
    bool[] is_ApplyAllSkill;

    /// <summary>
    /// Per-slot skill level bonus from items, kept at 0 or more by ItemOption_Skill. It is held
    /// even for unlearned slots and added when the slot is first learned.
    /// </summary>
    int[] i_itemOptionSkillLV;
    /// <summary>
    /// Skill level bonus from items that applies to every learned slot. ItemOption_AllSkill keeps
    /// it at 0 or more.
    /// </summary>
    int i_ItemOption_AllSkill;

    public UILabel UI_DungeonStartLimitTimeView;

    //Special_Tower_UI
    public UILabel UI_DungeonSurvivalTime;
    /// <summary>
    /// Whether the survival timer label is shown; set only through IS_DungeonSurvival_.
    /// </summary>
    bool is_DungeonSurvival;

    public EventDungeon_UI CS_eventDungeonUI;

    /// <summary>
    /// "Not enough mana" image, shown for half a second by NeedManaView.
    /// </summary>
    public UISprite UI_needMana;

    public UILabel UI_floor;

    public AttachCam CS_cam;

    //Character State UI
    public UILabel UI_charGold;
    public UILabel UI_inventoryGold;
    public UILabel UI_store_Jewel;
    public UILabel UI_store_Gold;
    public UILabel UI_store_BuyPrice;
    public UILabel UI_store_SellPrice;

    /// <summary>
    /// Potion stock. PotionCenter adds, consumes and saves it, while PotionCenter_Init sets it
    /// without saving.
    /// </summary>
    int i_keepPotion_HP_Count;
    int i_keepPotion_MP_Count;
    public int i_myAddBag;
    /// <summary>
    /// Gold-double flag saved per player. EnemyGold doubles rewards only when it equals exactly 1.
    /// </summary>
    public int i_GoldDouble;
    public int i_DungeonKey;
    /// <summary>
    /// Jewel count. It is static, so every UIManager shares it, and its setter neither saves nor
    /// refreshes labels; Jewel_View does both.
    /// </summary>
    static int i_myJewel;

    int i_myADViewCount;

    /// <summary>
    /// Committed gold. Pickups are held in i_getGold and only added here when GetGoldTimer
    /// finishes.
    /// </summary>
    int i_myGold;
    /// <summary>
    /// Gold picked up and still counting on screen, with the gold bonus already added. It is not
    /// spendable until GetGoldTimer moves it into CharAbility_Gold.
    /// </summary>
    int i_getGold;
    /// <summary>
    /// Seconds since the last pickup. Set_CharGold resets it so the counter restarts.
    /// </summary>
    float f_getGoldTime;
    /// <summary>
    /// Length in seconds of the pickup display. The count itself reaches its total after one
    /// second, because Mathf.Lerp clamps its factor at 1, and the label then stays until this
    /// limit.
    /// </summary>
    float f_getGoldTimeMax = 2f;
    /// <summary>
    /// Value the on-screen count starts from. After a second pickup it holds what was already
    /// shown, so the count continues rather than restarting at 0.
    /// </summary>
    int i_tempSaveGold;
    /// <summary>
    /// Value currently shown in the "+N GOLD" label.
    /// </summary>
    int i_tempGold;
    /// <summary>
    /// True while GetGoldTimer is running, so that further pickups only extend it instead of
    /// starting another coroutine.
    /// </summary>
    bool is_getGold;

    //SubMission_LockedRoom
    Enemy_SpawnArea CS_lockedRoom;
    /// <summary>
    /// True between SubMission_LockedRoom(count, room) and the kill that brings the count to 0. A
    /// second start while it is set is ignored.
    /// </summary>
    bool is_playing_LockedRoom;
    /// <summary>
    /// Kills still needed to unlock the current locked room.
    /// </summary>
    int i_lockedRoomCount;

    //Enemy_PoisonTrap
    public bool is_poisoning;
    /// <summary>
    /// Seconds into the current poisoning, or 0 when not poisoned. EnemyPoisonTrapDamage tests for
    /// 0 to decide whether a new ticking coroutine is needed, and is_poisoning, just above, marks a
    /// poisoning in progress.
    /// </summary>
    public float f_poisonTrapTime;
    /// <summary>
    /// Length of a poisoning in seconds. One tick lands at each whole second, so a full poisoning
    /// deals four ticks.
    /// </summary>
    float f_poisonTrapTimeMax = 4f;
    /// <summary>
    /// The next whole second at which a poison tick is due. It starts at 1 and goes up after each
    /// tick.
    /// </summary>
    int i_poisonTrapCount;
    /// <summary>
    /// Spawn type used for poison ticks, replaced by the latest trap that hit. Pending ticks of an
    /// earlier poison are applied with the old type before it is overwritten.
    /// </summary>
    SpawnList PoisonHitType = SpawnList.Enemy_PoisonTrap;
    public UISprite UI_dieBG;
    /// <summary>
    /// When set, EnemyDamage still cancels a portal but returns before the hit reaction and any HP
    /// loss.
    /// </summary>
    public bool is_invincible;
    /// <summary>
    /// Backing field of SampleGUI, which also shows or hides the dark background.
    /// </summary>
    bool is_gui;
    /// <summary>
    /// White with zero alpha; the potion popups fade towards it.
    /// </summary>
    Color Color_alphaZero;
    /// <summary>
    /// UI camera, taken lazily from the parent object's Camera component by the screen-position
    /// helpers.
    /// </summary>
    Camera UICam;
    /// <summary>
    /// Gameplay camera, cached from Camera.main on first use. Setting_Joystick turns it on and off
    /// with the joysticks.
    /// </summary>
    Camera playCam;
    bool is_bossHPBar;

    //Enemy_PoisonTrap
    EnemyClass PoisonHitEClass;

    #region [ Options - Ability ]
    //RecoverMP
    float f_baseRecoverHp;
    /// <summary>
    /// Base per-frame HP and MP regeneration. Item and buff options are given as multipliers of
    /// these bases, and NoThingAction_Effect adds or removes one extra base amount.
    /// </summary>
    float f_baseRecoverMp;
    /// <summary>
    /// MP regeneration added by the ring, staff and amulet options, each the base rate times the
    /// item's value.
    /// </summary>
    float f_ItemOption_RecoverMp_Ring;
    float f_ItemOption_RecoverMp_Staff;
    float f_ItemOption_RecoverMp_Amulet;
    /// <summary>
    /// MP regeneration added by a buff, the base rate times the buff value.
    /// </summary>
    public float f_BuffOption_RecoverMp;

    //RecoverHP
    float f_ItemOption_RecoverHp_Ring;
    /// <summary>
    /// HP regeneration added by the staff and amulet options, each the base rate times the item's
    /// value.
    /// </summary>
    float f_ItemOption_RecoverHp_Staff;
    float f_ItemOption_RecoverHp_Amulet;
    /// <summary>
    /// HP regeneration added by a buff, the base rate times the buff value.
    /// </summary>
    public float f_BuffOption_RecoverHp;

    //ATKADD
    float f_ItemOption_AddDamage;

    //EXP Add
    float f_ItemOption_AddEXP;

    //Gold Add
    float f_ItemOption_AddGold;

    //Rush
    float f_ItemOption_Rush;
    /// <summary>
    /// Move speed part from the rush passive. It is replaced, not summed, and added to the item
    /// part whenever speed is sent to the player.
    /// </summary>
    float f_SkillOption_Rush;

    //Snake
    float f_ItemOption_PoisonResist;

    //BattleMage
    float f_ItemOption_BattleMage;

    //fastcast
    float f_ItemOption_FastCast;

    //HPUp
    int i_ItemOption_LifeUp;
    /// <summary>
    /// Transforms that place and size the HP and MP bars. The callers of Setting_HPMPBar pass 0 and
    /// 2 for HP and 1 and 3 for MP, the first being a position and the second a scale.
    /// </summary>
    public Transform[] Trans_HpMpLVManager;

    //MPUp
    int i_ItemOption_ManaUp;

    //SheldDamage
    float f_ItemOption_ShieldDamage;

    /////Passive
    float f_PassiveOption_RecoverMp;
    #endregion

    /// <summary>
    /// Whether the item button blinks. Set it through IS_NewItemEffect so the blink coroutine is
    /// started.
    /// </summary>
    public bool is_newItem;
    /// <summary>
    /// Whether the skill button blinks. Set it through IS_NewSkillPointEffect, which starts the
    /// blink.
    /// </summary>
    public bool is_newSkillPoint;
    /// <summary>
    /// Item button sprite at 0 and skill button sprite at 1; the blink coroutines swap their sprite
    /// names.
    /// </summary>
    public UISprite[] UIBtn_item_skill;
    /// <summary>
    /// Off and on sprite names for the item button blink; Awake fills index 0 with the off name and
    /// 1 with the on name.
    /// </summary>
    public string[] Str_ItemEffectName;
    public string[] Str_SkillEffectName;

    /// <summary>
    /// True while the "not enough mana" image is up. NeedMana only starts a new display when it is
    /// false.
    /// </summary>
    bool is_needMana;
    /// <summary>
    /// Seconds the mana warning has been up. NeedMana resets it, so repeated failures keep the
    /// warning visible.
    /// </summary>
    float f_needManaViewTime;

    #region [ Char_Energy_Property ]
    /// <summary>
    /// Shows the dark background whenever the pause, death or ad overlay is up. The setter toggles
    /// UI_dieBG directly.
    /// </summary>
    public bool SampleGUI
    {
        get { return is_gui; }
        set
        {
            is_gui = value;
            UI_dieBG.gameObject.SetActive(is_gui);
        }
    }

    public bool Invincible
    {
        get { return is_invincible; }
        set { is_invincible = value; }
    }

    /// <summary>
    /// Assigning HP does not store the value as given: the setter then calls Set_UIUpdateType,
    /// which adds one frame of natural healing and clamps to the maximum. For example, 20 with a
    /// max of 25 and healing 0.005 ends as 20.005. While is_play is false, the field changes but
    /// the bar is not refreshed.
    /// </summary>
    public float CharEnergy_HP
    {
        get { return f_charEnergy[(int)UIUpdateType.HP]; }
        set
        {
            f_charEnergy[(int)UIUpdateType.HP] = value;
            Set_UIUpdateType(UIUpdateType.HP, f_naturalHealing[(int)UIUpdateType.HP]);
        }
    }

    /// <summary>
    /// Same as the HP setter: the assigned MP gets one frame of regeneration added and is clamped
    /// through Set_UIUpdateType, which does nothing while is_play is false.
    /// </summary>
    public float CharEnergy_MP
    {
        get { return f_charEnergy[(int)UIUpdateType.MP]; }
        set
        {
            f_charEnergy[(int)UIUpdateType.MP] = value;
            Set_UIUpdateType(UIUpdateType.MP, f_naturalHealing[(int)UIUpdateType.MP]);
        }
    }

    /// <summary>
    /// Plain store with no clamp and no bar refresh. Set_CharExp_Accumulation updates the
    /// experience bar after it changes this value.
    /// </summary>
    public float CharEnergy_EXP
    {
        get { return f_charEnergy[(int)UIUpdateType.Experience]; }
        set{ f_charEnergy[(int)UIUpdateType.Experience] = value; }
    }

    /// <summary>
    /// Writes the label and saves. Reaching zero stops the skill-button blink, so callers that
    /// spend the last point need not clear it.
    /// </summary>
    public int CharSkillPoint
    {
        get { return i_charSkillPoint; }
        set
        {
            i_charSkillPoint = value;
            UI_charSkillPoint.text = i_charSkillPoint.ToString();

            if (i_charSkillPoint == 0)
            {
                IS_NewSkillPointEffect = false;
            }

            if(CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.SkillPoint, 0, CharSkillPoint);
        }
    }

    /// <summary>
    /// Updates the level label and saves on every change. Set_CharExp_Accumulation raises it one
    /// step at a time, so each level gained is saved.
    /// </summary>
    public int CharAbility_LV
    {
        get { return i_charLV; }
        set
        {
            i_charLV = value;
            UI_charLV.text = i_charLV.ToString();

            if (CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.LV, 0, CharAbility_LV);
        }
    }

    /// <summary>
    /// Every change saves and refreshes the inventory and store gold labels through GoldView_.
    /// Pending pickup gold is not part of this value until GetGoldTimer adds it.
    /// </summary>
    public int CharAbility_Gold
    {
        get { return i_myGold; }
        set
        {
            i_myGold = value;
            
            if(CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.Gold, 0, CharAbility_Gold);

            GoldView_();
        }
    }

    /// <summary>
    /// Reads and writes the shared static count only. Callers call Jewel_View afterwards to save
    /// and redraw, as revival and the skill-point reset do.
    /// </summary>
    public static int CharAbillity_Jewel
    {
        get { return i_myJewel; }
        set{ i_myJewel = value; }
    }

    public void Jewel_View()
    {
        // Saves the shared jewel count, which has no player-slot argument unlike the other saves,
        // and then writes it to all four jewel labels.
        if (CS_superManager != null)
            CS_superManager.Record_PlayerInfo_Jewel(CharAbillity_Jewel);

        UI_Jewels[0].text = i_myJewel.ToString();
        UI_Jewels[1].text = i_myJewel.ToString();
        UI_Jewels[2].text = i_myJewel.ToString();
        UI_Jewels[3].text = i_myJewel.ToString();
    }

    /// <summary>
    /// Saved per player. EnemyGold doubles rewards only when this is exactly 1.
    /// </summary>
    public int CharAbillity_GoldDouble
    {
        get { return i_GoldDouble; }
        set
        {
            i_GoldDouble = value;

            if (CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.GoldDouble, 0, CharAbillity_GoldDouble);
        }
    }

    public int CharAbillity_DungeonKey
    {
        get { return i_DungeonKey; }
        set
        {
            i_DungeonKey = value;

            if (CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.DungeonKey, 0, CharAbillity_DungeonKey);
        }
    }

    public int CharAbillity_AddBag
    {
        get { return i_myAddBag; }
        set 
        {
            i_myAddBag = value;

            if (CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.AddBag, 0, CharAbillity_AddBag);
        }
    }

    /// <summary>
    /// Incremented each time the ad buff window opens. It saves and then refreshes the counter
    /// label.
    /// </summary>
    public int CharAbillity_ADViewCount
    {
        get { return i_myADViewCount; }
        set 
        { 
            i_myADViewCount = value;

            if (CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.ADViewCount, 0, CharAbillity_ADViewCount);
        
            UI_ADViewCount.text = i_myADViewCount.ToString();
        }
    }

    /// <summary>
    /// Saved per player and read by Call_GateWayList to build the gateway list.
    /// </summary>
    public int LastHaveSeen
    {
        get { return i_lastHaveSeen_SceneIndex; }
        set
        {
            i_lastHaveSeen_SceneIndex = value;
            if (CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.LastSceneIndex, 0, i_lastHaveSeen_SceneIndex);
        }
    }

    /// <summary>
    /// Saved per player and shown in the character state window.
    /// </summary>
    public int DeathCount
    {
        get { return i_DeathCount; }
        set
        {
            i_DeathCount = value;
            if (CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.DeathCount, 0, DeathCount);
        }
    }
    #endregion

    /// <summary>
    /// GameObject Center
    /// </summary>
    #region [ UI GameObject Center ]

    #region [ Char_Energy_Gold , Exp ]
    public void Set_CharExp_Accumulation(float f_value)
    {
        // At level 40 the bar is emptied and the gain is dropped. f_charLVExpMaxs has 41 entries,
        // so every level up to 40 has a threshold to read.
        if(CharAbility_LV >= 40)
        {
            UI_charState[(int)UIUpdateType.Experience].fillAmount = 0;
            return;
        }

        
        // The item bonus is a fraction of the gain: 100 experience with a bonus of 0.2 becomes
        // 120.
        if(f_ItemOption_AddEXP != 0)
        {
          f_value += f_value * f_ItemOption_AddEXP;
        }
        
        // All experience is added first, and the loop below may then pay for several levels in one
        // call.
        CharEnergy_EXP += f_value;

        // Level-ups are processed only while playing. Otherwise the experience is still banked and
        // the levels come on the next call made while playing.
        while (is_play)
        {
            if(CharAbility_LV >= 40)
            {
                UI_charState[(int)UIUpdateType.Experience].fillAmount = 0;
                break;
            }

            // Trace: at level 0 with 150 banked, gaining 100 gives 250, which is at least 200, so
            // 50 carries over to level 1. Then 50 is less than 400 and the loop stops.
            if (CharEnergy_EXP >= f_charLVExpMaxs[CharAbility_LV])
            {
                CharEnergy_EXP -= f_charLVExpMaxs[CharAbility_LV];
                CharAbility_LV++;

                // Each level grants one skill point and starts the skill-button blink.
                CharSkillPoint++;
                IS_NewSkillPointEffect = true;

                // The level has already been raised here, so this check skips the effect when
                // level 1 is reached from 0 and plays it for every later level.
                if (CharAbility_LV != 1)
                    StartCoroutine(CharLvUp_Effect_Animation());
            }
            else
            {
                break;
            }
        }

        if (CS_superManager != null)
            CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.Exp, 0, Mathf.FloorToInt(CharEnergy_EXP));

        // Keeps the bar calculation below from reading past the end of the threshold table.
        if (CharAbility_LV >= f_charLVExpMaxs.Length)
            return;

        // Shows progress inside the current level: 50 of 400 gives a fill of 0.125.
        UI_charState[(int)UIUpdateType.Experience].fillAmount = CharEnergy_EXP / f_charLVExpMaxs[CharAbility_LV];
    }

    /// <summary>
    /// Starts the delayed re-sync below, used after saved character data has been loaded.
    /// </summary>
    public void InfoSet_CharEXP_Error()
    {
        StartCoroutine(InfoSet_CharEXP_Error_delay());
    }

    IEnumerator InfoSet_CharEXP_Error_delay()
    {
        // Waits a tenth of a second of scaled time before re-applying the loaded state.
        yield return new WaitForSeconds(0.1f);

        // A gain of 0 re-runs the level loop and bar fill on the loaded experience without adding
        // any.
        Set_CharExp_Accumulation(0);
        // Rebuilds the HP and MP caps from the loaded life-up and mana-up levels. Each call also
        // refills that bar.
        Setting_HPMPBar(UIUpdateType.HP, 0, 2);
        Setting_HPMPBar(UIUpdateType.MP, 1, 3);
        Invincible = false;

        CS_player.Color_Change(Color.white);

        // Restarts the regeneration loop, which also sets is_play back to true.
        StartCoroutine(UIUpdate());

        if (CS_superManager != null)
            CS_superManager.CharItem_Load();
    }

    /// <summary>
    /// Plays the level-up effect, refills HP and MP, and shows the banner for one second.
    /// </summary>
    IEnumerator CharLvUp_Effect_Animation()
    {
        if (CS_player == null)
            CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
        CS_player.CharLVUP_Effect();

        // Adding the full maximum is clamped by Set_UIUpdateType, so this refills both bars
        // whatever they held.
        Set_UIUpdateType(UIUpdateType.HP, f_energyMax[(int)UIUpdateType.HP]);
        Set_UIUpdateType(UIUpdateType.MP, f_energyMax[(int)UIUpdateType.MP]);

        UI_charLVUpImage.enabled = true;

        // One second of scaled time, so the banner stays up longer if the game is paused.
        yield return new WaitForSeconds(1);

        UI_charLVUpImage.enabled = false;
    }

    public void Set_CharGold(int i_value)
    {
        // The gold bonus is rounded separately: 10 gold with a bonus of 0.3 adds 10 + 3 = 13 to
        // the pending amount.
        i_getGold += i_value + Mathf.RoundToInt(i_value * f_ItemOption_AddGold);

        // The first pickup starts the display coroutine from a count of 0.
        if (!is_getGold)
        {
            is_getGold = true;
            i_tempGold = 0;
            i_tempSaveGold = 0;

            StartCoroutine(GetGoldTimer());
        }
        else
        {
            // Later pickups during the display restart its timer and continue counting from the
            // value already shown. For example, if "+30" is showing towards 40 and 20 more
            // arrives, the count goes on from 30 to 60.
            i_tempSaveGold = i_tempGold;
            i_tempGold = 0;
            f_getGoldTime = 0f;
        }
    }

    IEnumerator GetGoldTimer()
    {
        // Runs on scaled time for f_getGoldTimeMax seconds after the last pickup, drawing the
        // count and then committing the total.
        while (f_getGoldTime <= f_getGoldTimeMax)
        {
            if (i_tempGold <= i_getGold)
            {
                // Mathf.Lerp clamps its factor to 1, so the count reaches the pending total after
                // one second and then holds. For example, going from 0 to 40 shows 10 at a quarter
                // second.
                i_tempGold = (int)Mathf.Lerp(i_tempSaveGold, i_getGold, f_getGoldTime);
                UI_charGold.text = "+" + i_tempGold.ToString() + "GOLD";
            }

            yield return null;
            f_getGoldTime += Time.deltaTime;
        }

        
        // Only here does the picked-up gold join the spendable balance, and the property saves it
        // and redraws the gold labels.
        CharAbility_Gold += i_getGold;
        
        // Resets all pickup state so the next pickup starts a fresh display.
        f_getGoldTime = 0f;
        i_getGold = 0;
        i_tempGold = 0;
        i_tempSaveGold = 0;
        UI_charGold.text = " ";
        is_getGold = false;

    }

    public bool StoreItemClac(int i_price)
    {
        // Checks the balance before spending. When gold is short it returns false and nothing
        // changes; otherwise it deducts the price, which saves and redraws, and returns true.
        // Pending pickup gold is not counted.
        int i_leftGold = CharAbility_Gold;
        i_leftGold -= i_price;
        if (i_leftGold < 0)
            return false;

        CharAbility_Gold -= i_price;
        return true;
    }

    void GoldView_()
    {
        UI_inventoryGold.text = CharAbility_Gold.ToString();
        UI_store_Gold.text = CharAbility_Gold.ToString();
    }

    public void Store_PriceView(bool is_buy, int i_value)
    {
        // A value of 0 clears the price label instead of showing "0".
        if (is_buy)
        {
            if (i_value == 0)
                UI_store_BuyPrice.text = string.Empty;
            else
                UI_store_BuyPrice.text = i_value.ToString();
        }
        else
        {
            if (i_value == 0)
                UI_store_SellPrice.text = string.Empty;
            else
                UI_store_SellPrice.text = i_value.ToString();
        }
    }

    #endregion

    #region [ Init_UIGameObject ]
    void Awake()
    {
        // Looks up the player and ad manager by tag unless they are already set. The player tag
        // must exist or GetComponent is called on null.
        if (CS_player == null)
            CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();

        if (CS_ADManager == null)
            CS_ADManager = GameObject.FindWithTag("ADManager").GetComponent<ADMediationManager>();

        // The three loading sprite names cycled by Searching; their count must match its
        // three-step cycle.
        Str_loadingName = new string[3];
        Str_loadingName[0] = "txt_ad_loading_1";
        Str_loadingName[1] = "txt_ad_loading_2";
        Str_loadingName[2] = "txt_ad_loading_3";

        // The save object is optional: when its tag is not found, the reference stays null and
        // every save is skipped.
        if (CS_superManager == null)
        {
            GameObject GObj_superManager = GameObject.FindWithTag("SuperManager");
            if (GObj_superManager != null)
                CS_superManager = GObj_superManager.GetComponent<PlayerInfo>();
        }

        Color_alphaZero = new Color(1f, 1f, 1f, 0f);
        // Init allocates the energy, threshold and skill arrays, so it must run before any of the
        // lines below touch them.
        Init();

        Str_ItemEffectName = new string[2];
        Str_ItemEffectName[0] = "item button2_off";
        Str_ItemEffectName[1] = "item button2_on";

        Str_SkillEffectName = new string[2];
        Str_SkillEffectName[0] = "skill button2_off";
        Str_SkillEffectName[1] = "skill button2_on";

        UI_loading.enabled = false;
        UI_noADs.enabled = false;

        // is_play must be true before HP and MP are assigned, because Set_UIUpdateType ignores
        // every change while it is false.
        is_play = true;

        //Char Energy Set
        f_baseRecoverHp = 0.005f;
        f_baseRecoverMp = 0.026f;

        // Starting caps: 25 HP, 50 MP and 100 experience. Setting_HPMPBar below recomputes the HP
        // and MP caps from skill and item levels.
        f_energyMax[(int)UIUpdateType.HP] = 25;
        f_energyMax[(int)UIUpdateType.MP] = 50;
        f_energyMax[(int)UIUpdateType.Experience] = 100;

        // Natural regeneration starts at the base rates, in points per frame.
        f_naturalHealing[(int)UIUpdateType.HP] = f_baseRecoverHp;
        f_naturalHealing[(int)UIUpdateType.MP] = f_baseRecoverMp;

        
        // Fills both bars; the property setters clamp to the caps just set.
        CharEnergy_HP = f_energyMax[(int)UIUpdateType.HP];
        CharEnergy_MP = f_energyMax[(int)UIUpdateType.MP];
        
        //Skill Lv setting...
        for (int i = 0; i < i_SkillLV.Length; ++i)
        {
            // Clears every skill level, its applied-bonus flag and its item bonus before any skill
            // data is loaded.
            i_SkillLV[i] = 0;
            is_ApplyAllSkill[i] = false;
            i_itemOptionSkillLV[i] = 0;
        }

        // Sizes and positions the HP and MP bars for the current life-up and mana-up levels, and
        // sets and refills the caps.
        Setting_HPMPBar(UIUpdateType.HP, 0, 2);
        Setting_HPMPBar(UIUpdateType.MP, 1, 3);

        // Hides the dark background until a pause or death screen needs it.
        SampleGUI = false;

        UI_charLVUpImage.enabled = false;
    }

    /// <summary>
    /// Returns the character and HUD to a fresh state for another run: energy, skill levels, every
    /// item, buff and passive option, windows, portal, boss bar and the blink effects. It repeats
    /// Awake's energy setup, so the same order matters: is_play before the energy writes, and
    /// option fields before the speed and cast values are sent to the player.
    /// </summary>
    public void Init_Prev_CharData()
    {
        CS_player.Init_DoubleRecover();

        UI_loading.enabled = false;
        UI_noADs.enabled = false;

        is_play = true;

        //Char Energy Set
        f_baseRecoverHp = 0.005f;
        f_baseRecoverMp = 0.026f;

        f_energyMax[(int)UIUpdateType.HP] = 25;
        f_energyMax[(int)UIUpdateType.MP] = 50;
        f_energyMax[(int)UIUpdateType.Experience] = 100;

        f_naturalHealing[(int)UIUpdateType.HP] = f_baseRecoverHp;
        f_naturalHealing[(int)UIUpdateType.MP] = f_baseRecoverMp;


        CharEnergy_HP = f_energyMax[(int)UIUpdateType.HP];
        CharEnergy_MP = f_energyMax[(int)UIUpdateType.MP];

        for (int i = 0; i < i_SkillLV.Length; ++i)
        {
            i_SkillLV[i] = 0;
            is_ApplyAllSkill[i] = false;
            i_itemOptionSkillLV[i] = 0;
        }

        Setting_HPMPBar(UIUpdateType.HP, 0, 2);
        Setting_HPMPBar(UIUpdateType.MP, 1, 3);

        SampleGUI = false;

        UI_charLVUpImage.enabled = false;

        // Closes the NPC menus, the main windows and the secondary windows so the new run starts
        // with the plain HUD.
        UINPCWIndow_Init();
        UIWindow_Init();
        UIWindowOther_Init();

        UI_floor.gameObject.SetActive(false);

        Call_GateWayList(false);
        BossHPBarCenter(false);

        is_needMana = false;
        UI_needMana.enabled = is_needMana;

        // Zeroes every item, buff and passive option. f_naturalHealing was reset above to the base
        // rates, so no stale bonus is left inside it.
        f_ItemOption_RecoverMp_Ring = 0;
        f_ItemOption_RecoverMp_Staff = 0;
        f_ItemOption_RecoverMp_Amulet = 0;
        f_BuffOption_RecoverMp = 0;

        //RecoverHP
        f_ItemOption_RecoverHp_Ring = 0;
        f_ItemOption_RecoverHp_Staff = 0;
        f_ItemOption_RecoverHp_Amulet = 0;
        f_BuffOption_RecoverHp = 0;

        //ATKADD
        f_ItemOption_AddDamage = 0;

        //EXP Add
        f_ItemOption_AddEXP = 0;

        //Gold Add
        f_ItemOption_AddGold = 0;

        //Rush
        f_ItemOption_Rush = 0;
        f_SkillOption_Rush = 0;
        //Snake
        f_ItemOption_PoisonResist = 0;

        //BattleMage
        f_ItemOption_BattleMage = 0;

        //fastcast
        f_ItemOption_FastCast = 0;

        //HPUp
        i_ItemOption_LifeUp = 0;

        //MPUp
        i_ItemOption_ManaUp = 0;

        //SheldDamage
        f_ItemOption_ShieldDamage = 0;

        /////Passive
        f_PassiveOption_RecoverMp = 0;
        i_ItemOption_AllSkill = 0;

        // Sends the cleared speed and cast-speed options to the player so its movement matches the
        // reset values.
        CS_player.Set_MoveSpeed(f_SkillOption_Rush + f_ItemOption_Rush);
        CS_player.Set_FastCast(f_ItemOption_FastCast);

        // Stops both blinks and forces both buttons back to their off sprites at once, since a
        // blink coroutine only resets its sprite when its next frame runs.
        IS_NewItemEffect = false;
        UIBtn_item_skill[0].spriteName = Str_ItemEffectName[0];

        IS_NewSkillPointEffect = false;
        UIBtn_item_skill[1].spriteName = Str_SkillEffectName[0];

        // The ad manager object is kept inactive until a revival or loading ad is requested.
        CS_ADManager.gameObject.SetActive(false);
    }

    void Init()
    {
        f_energyMin = 0;
        // Array sizes: 3 caps, 2 regeneration rates (HP and MP) and 4 current values, all indexed
        // by UIUpdateType.
        f_energyMax = new float[3];
        f_naturalHealing = new float[2];
        f_charEnergy = new float[4];

        // Experience starts at the floor of 0.
        CharEnergy_EXP = f_energyMin;
        
        // One threshold per level from 0 to 40. Each value is the experience needed to leave that
        // level, not a running total.
        f_charLVExpMaxs = new float[41];

        f_charLVExpMaxs[0] = 200;
        f_charLVExpMaxs[1] = 400;
        f_charLVExpMaxs[2] = 800;
        f_charLVExpMaxs[3] = 1400;
        f_charLVExpMaxs[4] = 2200;

        f_charLVExpMaxs[5] = 3200; //5
        f_charLVExpMaxs[6] = 4200;
        f_charLVExpMaxs[7] = 5300;
        f_charLVExpMaxs[8] = 6500;
        f_charLVExpMaxs[9] = 7800;

        f_charLVExpMaxs[10] = 9200;
        f_charLVExpMaxs[11] = 10700;
        f_charLVExpMaxs[12] = 12700;
        f_charLVExpMaxs[13] = 15700;
        f_charLVExpMaxs[14] = 18700;

        f_charLVExpMaxs[15] = 22000;
        f_charLVExpMaxs[16] = 25000;
        f_charLVExpMaxs[17] = 29000;
        f_charLVExpMaxs[18] = 33000;
        f_charLVExpMaxs[19] = 38000;

        f_charLVExpMaxs[20] = 44000;
        f_charLVExpMaxs[21] = 51000;
        f_charLVExpMaxs[22] = 58000;
        f_charLVExpMaxs[23] = 66000;
        f_charLVExpMaxs[24] = 74000;

        f_charLVExpMaxs[25] = 84000;
        f_charLVExpMaxs[26] = 95000;
        f_charLVExpMaxs[27] = 110000;
        f_charLVExpMaxs[28] = 130000;
        f_charLVExpMaxs[29] = 155000;

        f_charLVExpMaxs[30] = 180000;
        f_charLVExpMaxs[31] = 210000;
        f_charLVExpMaxs[32] = 240000;
        f_charLVExpMaxs[33] = 280000;
        f_charLVExpMaxs[34] = 320000;

        f_charLVExpMaxs[35] = 370000;
        f_charLVExpMaxs[36] = 430000;
        f_charLVExpMaxs[37] = 500000;
        f_charLVExpMaxs[38] = 600000;
        f_charLVExpMaxs[39] = 700000;

        f_charLVExpMaxs[40] = 1000000;

        // The three per-slot arrays are sized from SkillTree, so a skill book added in the editor
        // also gets a level, a flag and a bonus.
        i_SkillLV = new int[SkillTree.Length];
        is_ApplyAllSkill = new bool[SkillTree.Length];
        i_itemOptionSkillLV = new int[i_SkillLV.Length];

        /////////////////////////
        //Joystick_Control
        GObj_joystick = new GameObject[2];
        GObj_joystick[0] = GameObject.FindWithTag("JoyStick_L");
        GObj_joystick[1] = GameObject.FindWithTag("JoyStick_R");
    }

    public void Setting_Joystick(bool is_state)
    {
        // Shows or hides both joysticks and turns the gameplay camera on or off with them. Every
        // window, pause and loading screen that hides the sticks therefore also stops the game
        // view from rendering until the sticks return.
        foreach (GameObject GObj_temp in GObj_joystick)
            GObj_temp.SetActive(is_state);
        if (playCam == null)
            playCam = Camera.main;
        playCam.enabled = is_state;
    }

    public void UINPCWIndow_Init()
    {
        // Hides every active NPC menu and skips empty slots.
        foreach (GameObject GObj_temp in GObj_NPC)
            if (GObj_temp != null && GObj_temp.activeSelf)
                GObj_temp.SetActive(false);
    }

    public void UIWindowOther_Init()
    {
        // Hides every active secondary window and skips empty slots.
        foreach (GameObject GObj_temp in GObj_uiWindowOther)
            if (GObj_temp != null && GObj_temp.activeSelf)
                GObj_temp.SetActive(false);
    }
    
    public void UIWindow_Init()
    {
        // Returns to plain gameplay: joysticks and camera on, no current window, every main window
        // and its container hidden, and both scroll lists off.
        Setting_Joystick(true);
        CurUiWindowType = UIWindowType.Btn_NULL;

        foreach (GameObject GObj_temp in GObj_UIWindow)
            if (GObj_temp != null && GObj_temp.activeSelf)
                GObj_temp.SetActive(false);

        // The parent of window 1 is treated as the shared container of the main windows and is
        // hidden with them.
        GObj_UIWindow[1].transform.parent.gameObject.SetActive(false);

        GObj_ScrollList[(int)UIScrollType.InventoryWindow].SetActive(false);
        GObj_ScrollList[(int)UIScrollType.StoreWindow].SetActive(false);
    }

    public void EventDungeon_Init()
    {
        // Passes the reset on to the event dungeon UI.
        CS_eventDungeonUI.Set_init();
    }

    void Start()
    {
        // Finds the player, camera, sound and portal objects by tag if Awake did not already
        // supply them. Each tag must exist, because the GetComponent calls are not null-checked.
        if (CS_player == null)
            CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
        if (CS_cam == null)
            CS_cam = GameObject.FindWithTag("PlayerCam").GetComponent<AttachCam>();

        if (CS_soundManager == null)
            CS_soundManager = GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();

        if (CS_portalManager == null)
            CS_portalManager = GameObject.FindWithTag("PortalManager").GetComponent<PortalManager>();

        // Prepares 50 damage labels under Trans_viewHitDamagePos. SkillDamageViewerPos shows
        // nothing when the pool hands back no item.
        Pool_viewHitDamage = new Memory_Pool();
        Pool_viewHitDamage.Create(Trans_viewHitDamage.gameObject, 50, Trans_viewHitDamagePos);

        // Without a save object there is no loaded character, so the lightning element is chosen
        // and its skill tree set up as a default.
        if (CS_superManager == null)
        {
            CS_player.SelectCharSkill = UISkillType.Skill_Lighting;
            SkillTreeSetting(CS_player.SelectCharSkill);
        }

        // Starts the scene with every menu, the gateway list, the floor label, the boss bar and
        // the mana warning hidden.
        UINPCWIndow_Init();
        UIWindow_Init();
        UIWindowOther_Init();
        
        UI_floor.gameObject.SetActive(false);
        Call_GateWayList(false);

        BossHPBarCenter(false);

        is_needMana = false;
        UI_needMana.enabled = is_needMana;

        // Cooldowns in seconds: 7 and 25 for the two skills, 3 for each potion and 30 for fever.
        UIBtn_Menus[(int)UIBtnType.Skill_no1].Set_CoolTime = 7f;
        UIBtn_Menus[(int)UIBtnType.Skill_no2].Set_CoolTime = 25f;
        UIBtn_Menus[(int)UIBtnType.HPPotion].Set_CoolTime = 3f;
        UIBtn_Menus[(int)UIBtnType.MPPotion].Set_CoolTime = 3f;
        UIBtn_Menus[(int)UIBtnType.Fever].Set_CoolTime = 30f;
    }

    void OnApplicationQuit()
    {
        // Frees the damage-label pool when the application quits.
        Pool_viewHitDamage.Dispose();
    }
    #endregion
    #endregion

    /// <summary>
    /// Regeneration loop that runs once per frame while is_play is true. HP and MP below their caps
    /// get f_naturalHealing added each frame, not scaled by Time.deltaTime. For example, 0.005 HP
    /// per frame at 60 frames per second restores 0.3 HP per second.
    /// </summary>
    IEnumerator UIUpdate()
    {
        // Starting the loop also marks the character alive, which restart and revival rely on.
        is_play = true;
        while(is_play)
        {
            // Frames still run while Time.timeScale is 0, so regeneration is skipped explicitly
            // during a pause.
            if (!is_puase)
            {
                // Death ends the loop. The player is told after the loop, through
                // PlayerState(false).
                if (CharEnergy_HP <= f_energyMin)
                {
                    is_play = false;
                    break;
                }

                // The check below the cap only avoids needless calls; Set_UIUpdateType clamps
                // anyway.
                if (CharEnergy_HP < f_energyMax[(int)UIUpdateType.HP])
                {
                    Set_UIUpdateType(UIUpdateType.HP, f_naturalHealing[(int)UIUpdateType.HP]);
                }
                if (CharEnergy_MP < f_energyMax[(int)UIUpdateType.MP])
                {
                    Set_UIUpdateType(UIUpdateType.MP, f_naturalHealing[(int)UIUpdateType.MP]);
                }
            }
            yield return null;
        }

        // Reports the final state to the player. After a death is_play is false here, so the
        // player is set to its dead state.
        CS_player.PlayerState(is_play);
    }

    /// <summary>
    /// GateWayList
    /// </summary>
    #region [ GateWayList ]

    public void Call_GateWayList(bool is_state)
    {
        // Closes any main window first, which also restores Time.timeScale to 1. It then shows or
        // hides the gateway list, rebuilds it from the last scene seen, and hides the joysticks
        // while the list is open.
        UIWindow_Center(UIWindowType.Btn_Exit);
        CS_GateWay.transform.parent.gameObject.SetActive(is_state);
        CS_GateWay.Init_GateWayList(LastHaveSeen);
        Setting_Joystick(!is_state);
    }
    #endregion

    /// <summary>
    /// Bar_Manager
    /// </summary>
    #region [ Bar_Manager ]
    public float MaxEnergy(UIUpdateType _type)
    {
        // Current cap for HP, MP or experience, as set by Awake or Setting_HPMPBar.
        return f_energyMax[(int)_type];
    }
    #endregion

    /// <summary>
    /// Pause_Center
    /// </summary>
    #region [ Pause_Center ]
    public void PauseCenter(UIPauseType _type)
    {
        // Central handler for pause, death, resume, restart, revival and ad requests. Every call
        // first stops time and sets is_puase. The death and pause screens stay frozen, the ad and
        // failed-revival cases return before the end, and every other case unfreezes time and
        // hides the background at the bottom.
        CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);

        if (Time.timeScale != 0)
        {
            Time.timeScale = 0;
        }
        
        // Set before the switch so the regeneration loop stops even in the cases that return
        // early.
        is_puase = true;
        switch (_type)
        {
            // Death screen: title, restart and jewel revival are offered, while the resume button
            // and the ad button are hidden.
            case UIPauseType.State_Die:
                Setting_Joystick(false);

                UIPauseBtn_Menus[(int)UIPauseBtnType.IMG_Pause].gameObject.SetActive(false);
                UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_Resume].gameObject.SetActive(false);

                UIPauseBtn_Menus[(int)UIPauseBtnType.Btn_GoTitle].gameObject.SetActive(true);
                UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_ReStart].gameObject.SetActive(true);

                UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_ADView].gameObject.SetActive(false);
                UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_Revival].gameObject.SetActive(true);

                SampleGUI = true;

                break;
            // Pause screen: only the pause image and the resume button are shown.
            case UIPauseType.Btn_Pause:
                Setting_Joystick(false);

                UIPauseBtn_Menus[(int)UIPauseBtnType.IMG_Pause].gameObject.SetActive(true);
                UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_Resume].gameObject.SetActive(true);

                UIPauseBtn_Menus[(int)UIPauseBtnType.Btn_GoTitle].gameObject.SetActive(false);
                UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_ReStart].gameObject.SetActive(false);

                UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_ADView].gameObject.SetActive(false);
                UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_Revival].gameObject.SetActive(false);

                SampleGUI = true;
                break;
            // Resume shows the joysticks and unfreezes time at the bottom of this method.
            case UIPauseType.Btn_Resume:
                Setting_Joystick(true);

                is_puase = false;
                break;
            // Clears the pause and leaves the scene; the bottom of the method restores the time
            // scale.
            case UIPauseType.Btn_GoTitle:
                is_puase = false;
                CS_player.MoveScene(SceneType.GoTitle, false);
                break;
            // Restart forces the event dungeon to end, marks the character alive before refilling
            // (refills are ignored while is_play is false), starts a new regeneration loop and
            // reloads the scene through the player.
            case UIPauseType.Btn_ReStart:
                CS_eventDungeonUI.Forcibly_End = true;
                is_puase = false;
                is_play = true;

                // HP is 0 after a death, and adding the full cap is clamped, so both bars come
                // back full.
                Set_UIUpdateType(UIUpdateType.HP, f_energyMax[(int)UIUpdateType.HP]);
                Set_UIUpdateType(UIUpdateType.MP, f_energyMax[(int)UIUpdateType.MP]);

                StartCoroutine(UIUpdate());                
                CS_player.newGameScene();
                
                break;
            // Jewel revival costs 1 jewel and brings HP and MP back full. Without a jewel, a
            // notice is shown and the method returns while time is still frozen.
            case UIPauseType.Btn_Revival:
                if (CharAbillity_Jewel >= 1)
                {
                    // The static count is changed directly, so Jewel_View is needed to save it and
                    // update the labels.
                    CharAbillity_Jewel -= 1;
                    Jewel_View();

                    is_puase = false;
                    is_play = true;

                    Set_UIUpdateType(UIUpdateType.HP, f_energyMax[(int)UIUpdateType.HP]);
                    Set_UIUpdateType(UIUpdateType.MP, f_energyMax[(int)UIUpdateType.MP]);

                    StartCoroutine(UIUpdate());
                    CS_player.PlayerState(true);
                }
                else
                {
                    StartCoroutine(Revival_notEnoughJewel());
                    return;
                }
                break;
            // Ad revival: enables the ad manager, asks it for a revival video, and shows the
            // loading animation. It returns without unfreezing time, which Searching then does
            // itself.
            case UIPauseType.Btn_Revival_AD:
                CS_ADManager.gameObject.SetActive(true);
                CS_ADManager.LoadVideo_Revival();

                StartCoroutine(Searching());
                return;
            // Ad offer during loading: hides the joysticks, shows the background and the loading
            // animation, and then waits for one of the ad result coroutines.
            case UIPauseType.LodingADView:
                Setting_Joystick(false);
                SampleGUI = true;

                CS_ADManager.gameObject.SetActive(true);
                CS_ADManager.LoadingADView();

                StartCoroutine(Searching());
                return;
        }

        // Every case that reaches this point except the death and pause screens returns the game
        // to normal speed and hides the background.
        if (_type != UIPauseType.State_Die && _type != UIPauseType.Btn_Pause)
        {
            SampleGUI = false;
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Loading animation shown while an ad is fetched. It hides every pause button, unfreezes time
    /// so the ad calls can run, and swaps the loading sprite every 0.3 seconds until an ad result
    /// coroutine clears is_Searching.
    /// </summary>
    IEnumerator Searching()
    {
        Time.timeScale = 1;
        UIPauseBtn_Menus[(int)UIPauseBtnType.Btn_Revival_NoJewel].gameObject.SetActive(false);
        

        UIPauseBtn_Menus[(int)UIPauseBtnType.IMG_Pause].gameObject.SetActive(false);
        UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_Resume].gameObject.SetActive(false);

        UIPauseBtn_Menus[(int)UIPauseBtnType.Btn_GoTitle].gameObject.SetActive(false);
        UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_ReStart].gameObject.SetActive(false);

        UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_Revival].gameObject.SetActive(false);
        UI_noADs.enabled = false;
        is_Searching = true;
        UI_loading.enabled = is_Searching;

        int _i_nameIndex = 0;
        UI_loading.spriteName = Str_loadingName[_i_nameIndex];

        // Time is measured with Time.realtimeSinceStartup, so the animation speed does not depend
        // on Time.timeScale.
        float _f_time = 0;
        float _f_lastTime = Time.realtimeSinceStartup;

        while (is_Searching)
        {
            _f_time += Time.realtimeSinceStartup - _f_lastTime;
            _f_lastTime = Time.realtimeSinceStartup;

            yield return null;

            // Steps through the sprites in the order 0, 1, 2, 0, and so on. Str_loadingName must
            // hold all three names.
            if (_f_time >= 0.3f)
            {
                _f_time = 0;
                if (_i_nameIndex == 0)
                    _i_nameIndex = 1;
                else if (_i_nameIndex == 1)
                    _i_nameIndex = 2;
                else
                    _i_nameIndex = 0;

                UI_loading.spriteName = Str_loadingName[_i_nameIndex];
            }
        }
    }

    /// <summary>
    /// Called after a revival ad succeeds. It is an IEnumerator, so the caller must start it as a
    /// coroutine. It stops the loading animation, revives with half HP and half MP, and shuts the
    /// ad manager down.
    /// </summary>
    public IEnumerator REvival_AD_Call()
    {
        is_Searching = false;
        UI_loading.enabled = is_Searching;

        yield return null;

        // is_play is set before the refills because Set_UIUpdateType ignores every change while it
        // is false.
        is_puase = false;
        is_play = true;

        // HP is 0 after a death, so adding half of each cap leaves the bars at half. For example,
        // with an HP cap of 100 the character returns with 50.
        Set_UIUpdateType(UIUpdateType.HP, f_energyMax[(int)UIUpdateType.HP] / 2f);
        Set_UIUpdateType(UIUpdateType.MP, f_energyMax[(int)UIUpdateType.MP] / 2f);

        StartCoroutine(UIUpdate());
        CS_player.PlayerState(true);

        SampleGUI = false;
        Time.timeScale = 1;


        // Clears the player's ad-click flag, which also lets DungeonStartTime's countdown run
        // again.
        CS_player.LoadingADViewClick = false;

        CS_ADManager.gameObject.SetActive(false);
    }

    /// <summary>
    /// Called when no revival ad was available. It shows the "no ads" image for one second and then
    /// returns to the death screen, which freezes time again.
    /// </summary>
    public IEnumerator Revival_AD_NotAD()
    {
        is_Searching = false;
        UI_loading.enabled = is_Searching;

        UI_noADs.enabled = true;

        yield return null;

        // Scaled time is used here; Searching already set Time.timeScale to 1, so this wait ends.
        yield return new WaitForSeconds(1);

        UI_noADs.enabled = false;

        PauseCenter(UIPauseType.State_Die);

        CS_ADManager.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reward for watching the loading ad: one HP potion and one MP potion, followed by a normal
    /// resume.
    /// </summary>
    public IEnumerator LoadingADView_Success()
    {
        is_Searching = false;
        UI_loading.enabled = is_Searching;

        yield return null;
        
        // The add form of PotionCenter saves the new counts and shows the "+1" popups.
        PotionCenter(true, UIUpdateType.HP, 1);
        PotionCenter(true, UIUpdateType.MP, 1);

        // Resume unfreezes time, hides the background and shows the joysticks again.
        PauseCenter(UIPauseType.Btn_Resume);

        CS_player.LoadingADViewClick = false;
    }

    /// <summary>
    /// The loading ad failed: the "no ads" image shows for one second, play resumes without a
    /// reward, and the ad manager is disabled.
    /// </summary>
    public IEnumerator LoadingADView_Fail()
    {
        is_Searching = false;
        UI_loading.enabled = is_Searching;

        UI_noADs.enabled = true;

        yield return null;

        yield return new WaitForSeconds(1);

        UI_noADs.enabled = false;

        PauseCenter(UIPauseType.Btn_Resume);
        CS_player.LoadingADViewClick = false;

        CS_ADManager.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shown when a jewel revival is tried with no jewels. It displays the notice for one second
    /// and then redraws the death screen.
    /// </summary>
    IEnumerator Revival_notEnoughJewel()
    {
        // 나갈 것 인가 UI
        UIPauseBtn_Menus[(int)UIPauseBtnType.Btn_Revival_NoJewel].gameObject.SetActive(true);

        UIPauseBtn_Menus[(int)UIPauseBtnType.IMG_Pause].gameObject.SetActive(false);
        UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_Resume].gameObject.SetActive(false);

        UIPauseBtn_Menus[(int)UIPauseBtnType.Btn_GoTitle].gameObject.SetActive(false);
        UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_ReStart].gameObject.SetActive(false);

        UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_Revival].gameObject.SetActive(false);

        // Time.timeScale is still 0 here, so a scaled wait would never end; real time is
        // accumulated by hand instead.
        float _f_time = 0;
        float _f_lastTime = Time.realtimeSinceStartup;

        while (_f_time < 1)
        {
            _f_time += Time.realtimeSinceStartup - _f_lastTime;
            _f_lastTime = Time.realtimeSinceStartup;

            yield return null;
        }

        PauseCenter(UIPauseType.State_Die);
    }
    #endregion

    /// <summary>
    /// LoadingPage
    /// </summary>
    #region [ LoadingPage ]
    public void LoadingPage(bool is_action)
    {
        // Loading a level cancels any portal channel, hides the joysticks and the game camera
        // while loading, and tells the camera the opposite state.
        is_portal = false;
        Setting_Joystick(!is_action);

        CS_cam.LoadingAction(!is_action);
    }

    public void View_dungeonFloor(SceneType _type)
    {
        // Maps an entry or exit scene to a floor number for the floor banner. Boss scenes and any
        // scene not listed keep the default of 1.
        int i_floor = 1;
        switch (_type)
        {
            case SceneType.Level_0_1_cave_Enter:
            case SceneType.Level_0_1_cave_Finish:
                break;
            case SceneType.Level_0_2_cave_Enter:
            case SceneType.Level_0_2_cave_Finish:
                i_floor = 2;
                break;
            case SceneType.Level_0_3_cave_Enter:
            case SceneType.Level_0_3_cave_Finish:
                i_floor = 3;
                break;
            case SceneType.Level_0_4_cave_Enter:
            case SceneType.Level_0_4_cave_Finish:
                i_floor = 4;
                break;
            case SceneType.Level_0_5_caveBoss_Enter:
                break;
            case SceneType.Level_1_1_catacomb_Enter:
            case SceneType.Level_1_1_catacomb_Finish:
                i_floor = 5;
                break;
            case SceneType.Level_1_2_catacomb_Enter:
            case SceneType.Level_1_2_catacomb_Finish:
                i_floor = 6;
                break;
            case SceneType.Level_1_3_catacomb_Enter:
            case SceneType.Level_1_3_catacomb_Finish:
                i_floor = 7;
                break;
            case SceneType.Level_1_4_catacomb_Enter:
            case SceneType.Level_1_4_catacomb_Finish:
                i_floor = 8;
                break;
            case SceneType.Level_1_5_catacombBoss_Enter:
                break;
            case SceneType.Level_2_1_dungeon_Enter:
            case SceneType.Level_2_1_dungeon_Finish:
                i_floor = 9;
                break;
            case SceneType.Level_2_2_dungeon_Enter:
            case SceneType.Level_2_2_dungeon_Finish:
                i_floor = 10;
                break;
            case SceneType.Level_2_3_dungeon_Enter:
            case SceneType.Level_2_3_dungeon_Finish:
                i_floor = 11;
                break;
            case SceneType.Level_2_4_dungeon_Enter:
            case SceneType.Level_2_4_dungeon_Finish:
                i_floor = 12;
                break;
            case SceneType.Level_2_5_dungeonBoss_Enter:
                break;
            default:
                break;
        }

        // The banner shows the number for one second of scaled time.
        StartCoroutine(View_dungeonFloorDelay(i_floor));
    }

    IEnumerator View_dungeonFloorDelay(int i_floorValue)
    {
        UI_floor.text = i_floorValue.ToString();
        UI_floor.gameObject.SetActive(true);

        yield return new WaitForSeconds(1f);

        UI_floor.gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Forwards the wave level to the event dungeon UI. The two methods that follow forward the
    /// wave result and the spawn count the same way.
    /// </summary>
    public void EventDungeon_UI_WaveLV(int i_lv)
    {
        CS_eventDungeonUI.Order(i_lv);
    }

    public void EventDungeon_UI_WaveEnd(bool is_success)
    {
        CS_eventDungeonUI.Order(is_success);
    }

    public void EventDungeon_UI_SpawnCount(int i_count)
    {
        CS_eventDungeonUI.SpawnCount_Warning(i_count);
    }

    /// <summary>
    /// Potion_Center
    /// </summary>
    #region [ Potion_Center ]
    public bool PotionCenter(UIUpdateType _type, float f_value)
    {
        // Drinks one potion of the given type and applies its value to that bar. It returns false,
        // consuming nothing, when the character is dead or has no stock. The stock checks cover
        // only HP and MP.
        if (!is_play)
            return false;
   
        if (_type == UIUpdateType.HP)
        {
            if (i_keepPotion_HP_Count <= 0)
                return false;
        }
        else if (_type == UIUpdateType.MP)
        {
            if (i_keepPotion_MP_Count <= 0)
                return false;
        }

        // The stock is reduced before the value is applied. Set_UIUpdateType clamps the result at
        // the cap, so a potion taken near full HP is partly wasted.
        PotionCenter(false, _type, 1);
        Set_UIUpdateType(_type, f_value);

        return true;
    }

    public void PotionCenter(bool is_add, UIUpdateType _type, int i_value)
    {
        // Adds or removes potions. is_add selects the sign, and i_value is expected to be
        // positive.
        int i_sign = 1;
        if (!is_add)
            i_sign = -1;

        if (_type == UIUpdateType.HP)
        {
            // Each change saves the new count and writes it to both the button label and the
            // inventory label.
            i_keepPotion_HP_Count += (i_value * i_sign);

            if (CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.PotionHP, 0, i_keepPotion_HP_Count);
            UI_potionCount[(int)PotionBtnType.UI_PotionNumHP].text = i_keepPotion_HP_Count.ToString();
            UI_potionCount[(int)PotionViewType.UI_PotionCount_HP].text = i_keepPotion_HP_Count.ToString();

            // The "+N" popup appears only for gains, never for potions used.
            if (i_value * i_sign >= 1)
                StartCoroutine(GetPotionView(UIUpdateType.HP, i_value * i_sign));
        }
        else if (_type == UIUpdateType.MP)
        {
            i_keepPotion_MP_Count += (i_value * i_sign);

            if(CS_superManager != null)
                CS_superManager.Record_PlayerInfo(CS_superManager.SelectPlayerNumber, SM_SaveList.PotionMP, 0, i_keepPotion_MP_Count);
            UI_potionCount[(int)PotionBtnType.UI_PotionNumMP].text = i_keepPotion_MP_Count.ToString();
            UI_potionCount[(int)PotionViewType.UI_PotionCount_MP].text = i_keepPotion_MP_Count.ToString();

            if (i_value * i_sign >= 1)
                StartCoroutine(GetPotionView(UIUpdateType.MP, i_value * i_sign));
        }
    }

    IEnumerator GetPotionView(UIUpdateType _type, int i_getValue)
    {
        // Shows "+N" over the HP or MP bar, holds it for 0.7 seconds, then fades it out while
        // moving it upward for another 0.7 seconds. Both phases use scaled time and end early if
        // the character dies.
        UILabel _UI_gPV = null;
        Transform _Trans_type = null;
        Color _color = Color.white;
        
        switch (_type)
        {
            case UIUpdateType.HP:
                _UI_gPV = UI_getPotionView[(int)PotionViewType.UI_GetPotionView_HP];
                _Trans_type = _UI_gPV.transform;
                // Each run first moves the label back to its fixed start position, so a new pickup
                // restarts the rise from the bar.
                _Trans_type.localPosition = XYZ(-170f, -400, 0);
                break;
            case UIUpdateType.MP:
                _UI_gPV = UI_getPotionView[(int)PotionViewType.UI_GetPotionView_MP];
                _Trans_type = _UI_gPV.transform;
                _Trans_type.localPosition = XYZ(270f, -400, 0);
                break;
        }

        _UI_gPV.text = "+" + i_getValue.ToString();
        _UI_gPV.enabled = true;

        // The label's current colour is kept so it can be restored once the fade is done.
        _color = _UI_gPV.color;

        float _f_time = 0;

        while (is_play)
        {
            _f_time += Time.deltaTime;
            yield return null;
            if (_f_time > 0.7f)
                break;
        }

        _f_time = 0;

        while (is_play)
        {
            _f_time += Time.deltaTime;
            _UI_gPV.color = Color.Lerp(_color, Color_alphaZero, _f_time);
            // The step grows with elapsed time, so the label speeds up as it rises.
            _Trans_type.localPosition += Y(_f_time);

            yield return null;
            if (_f_time > 0.7f)
                break;
        }

        _UI_gPV.enabled = false;
        // The faded colour is not left as the start colour of the next pickup.
        _UI_gPV.color = _color;
    }


    /// <summary>
    /// Stock lookup: MP returns the MP count and any other type returns the HP count.
    /// </summary>
    public int PotionCenter(UIUpdateType _type)
    {
        if (_type == UIUpdateType.MP)
            return i_keepPotion_MP_Count;
        else
            return i_keepPotion_HP_Count;
    }

    /// <summary>
    /// Sets a stock count directly when loading. Unlike the add form, it does not save and shows no
    /// popup.
    /// </summary>
    public void PotionCenter_Init(UIUpdateType _type, int i_value)
    {
        if (_type == UIUpdateType.HP)
        {
            i_keepPotion_HP_Count = i_value;
            UI_potionCount[(int)PotionBtnType.UI_PotionNumHP].text = i_keepPotion_HP_Count.ToString();
            UI_potionCount[(int)PotionViewType.UI_PotionCount_HP].text = i_keepPotion_HP_Count.ToString();
        }
        else if (_type == UIUpdateType.MP)
        {
            i_keepPotion_MP_Count = i_value;
            UI_potionCount[(int)PotionBtnType.UI_PotionNumMP].text = i_keepPotion_MP_Count.ToString();
            UI_potionCount[(int)PotionViewType.UI_PotionCount_MP].text = i_keepPotion_MP_Count.ToString();
        }

        // Hides both popups so none is left over from a previous run.
        UI_getPotionView[(int)PotionViewType.UI_GetPotionView_HP].enabled = false;
        UI_getPotionView[(int)PotionViewType.UI_GetPotionView_MP].enabled = false;
    }
    #endregion

    /// <summary>
    /// Energy_Controll
    /// </summary>
    #region [ Energy_Controll ]
    /// <summary>
    /// Calc_The_Char_HP/MP
    /// </summary>
    public void Set_UIUpdateType(UIUpdateType _type, float f_value)
    {
        // The single path for HP and MP changes. Positive values heal, negative values damage, and
        // nothing happens while is_play is false.
        if (!is_play)
            return;
        
        f_charEnergy[(int)_type] += f_value;
        // Clamps to the cap. For example, MP at 30 of 50 plus 25 gives 55, which is reduced to 50.
        if (f_charEnergy[(int)_type] >= f_energyMax[(int)_type])
            f_charEnergy[(int)_type] = f_energyMax[(int)_type];
        else if (f_charEnergy[(int)_type] <= f_energyMin)
        {
            // Only HP reaching the floor kills. MP at 0 is simply empty. For example, HP 10 minus
            // 12 gives -2, which clears is_play and is set to 0.
            if (_type == UIUpdateType.HP)
            {
                is_play = false;
            }
            f_charEnergy[(int)_type] = f_energyMin;
        }

        // Fill is the value over the cap. MP 25 of 50 gives 0.5.
        UI_charState[(int)_type].fillAmount = f_charEnergy[(int)_type] / f_energyMax[(int)_type];
    }

    /// <summary>
    /// UseSkill
    /// </summary>
    #region [ Request_Char_MP ]
    public bool UseSkill(UIBtnType _type)
    {
        // Pays the mana for a skill button and triggers the cast. When dead or short of mana it
        // returns false, with nothing spent and nothing cast.
        if (!is_play)
            return false;

        // The difference between the two temporaries is the cost. For example, MP 45.5 and a cost
        // of 40 leave 5.5, so exactly 40 is subtracted.
        float f_tempValue = CharEnergy_MP;
        float f_tempMana = f_tempValue;
        f_tempValue -= RequestMP(_type);
        
        if (f_tempValue < 0f)
            return false;

        Set_UIUpdateType(UIUpdateType.MP, -(f_tempMana - f_tempValue));
        // The cast is triggered only after the mana has been paid.
        CS_player.UseSkill(_type);
    
        return true;
    }

    public int RequestMP(UIBtnType _skillType)
    {
        // Integer mana cost of a skill button from its own table. Button types without a table
        // cost 0.
        int i_tempMana = 0;
        switch (_skillType)
        {
            case UIBtnType.Skill_no1:
                i_tempMana = Clac_Skill_No1_Mana();
                break;
            case UIBtnType.Skill_no2:
                i_tempMana = Clac_Skill_No2_Mana();
                break;
            case UIBtnType.Fever:
                i_tempMana = Clac_Skill_No3_Mana();
                break;
            default:
                break;
        }

        // Battle mage lowers the cost by a rounded fraction. For example, 99 with 0.25: 24.75
        // rounds to 25, leaving 74.
        i_tempMana -= Mathf.RoundToInt(i_tempMana * f_ItemOption_BattleMage);

        return i_tempMana;
    }

    int Clac_Skill_No1_Mana()
    {
        // Cost of the first skill for the chosen element. Levels 0 and 1 share the lowest entry,
        // and any level past 7 uses the top entry. The level read includes item bonuses.
        int i_tempMana = 0;

        int i_lv = Require_SkillUpgradeList(UISkillType.Skill_1);

        // An element outside fire, ice and lightning leaves the cost at 0.
        switch (CS_player.SelectCharSkill)
        {
            case UISkillType.Skill_Fire:

                switch (i_lv)
                {
                    case 0:
                    case 1:
                        i_tempMana = 50;
                        break;
                    case 2:
                        i_tempMana = 55;
                        break;
                    case 3:
                        i_tempMana = 60;
                        break;
                    case 4:
                        i_tempMana = 65;
                        break;
                    case 5:
                        i_tempMana = 70;
                        break;
                    case 6:
                        i_tempMana = 75;
                        break;
                    case 7:
                    default:
                        i_tempMana = 80;
                        break;
                }
                break;
            case UISkillType.Skill_Ice:

                switch (i_lv)
                {
                    case 0:
                    case 1:
                        i_tempMana = 40;
                        break;
                    case 2:
                        i_tempMana = 50;
                        break;
                    case 3:
                        i_tempMana = 60;
                        break;
                    case 4:
                        i_tempMana = 70;
                        break;
                    case 5:
                        i_tempMana = 80;
                        break;
                    case 6:
                        i_tempMana = 90;
                        break;
                    case 7:
                    default:
                        i_tempMana = 99;
                        break;
                }
                break;
            case UISkillType.Skill_Lighting:

                switch (i_lv)
                {
                    case 0:
                    case 1:
                        i_tempMana = 40;
                        break;
                    case 2:
                        i_tempMana = 50;
                        break;
                    case 3:
                        i_tempMana = 60;
                        break;
                    case 4:
                        i_tempMana = 70;
                        break;
                    case 5:
                        i_tempMana = 80;
                        break;
                    case 6:
                        i_tempMana = 90;
                        break;
                    case 7:
                    default:
                        i_tempMana = 99;
                        break;
                }
                break;
        }

        return i_tempMana;
    }

    int Clac_Skill_No2_Mana()
    {
        // Cost of the second skill for the chosen element. Levels 0 and 1 share the first entry,
        // and any level from 5 up costs the top value.
        int i_tempMana = 0;
        int i_lv = Require_SkillUpgradeList(UISkillType.Skill_2);
        switch (CS_player.SelectCharSkill)
        {
            case UISkillType.Skill_Fire:

                switch (i_lv)
                {
                    case 0:
                    case 1:
                        i_tempMana = 100;
                        break;
                    case 2:
                        i_tempMana = 110;
                        break;
                    case 3:
                        i_tempMana = 120;
                        break;
                    case 4:
                        i_tempMana = 130;
                        break;
                    case 5:
                    default:
                        i_tempMana = 140;
                        break;
                }
                break;
            case UISkillType.Skill_Ice:

                switch (i_lv)
                {
                    case 0:
                    case 1:
                        i_tempMana = 80;
                        break;
                    case 2:
                        i_tempMana = 90;
                        break;
                    case 3:
                        i_tempMana = 100;
                        break;
                    case 4:
                        i_tempMana = 110;
                        break;
                    case 5:
                    default:
                        i_tempMana = 120;
                        break;
                }
                break;
            case UISkillType.Skill_Lighting:

                switch (i_lv)
                {
                    case 0:
                    case 1:
                        i_tempMana = 80;
                        break;
                    case 2:
                        i_tempMana = 90;
                        break;
                    case 3:
                        i_tempMana = 100;
                        break;
                    case 4:
                        i_tempMana = 110;
                        break;
                    case 5:
                    default:
                        i_tempMana = 120;
                        break;
                }
                break;
        }

        return i_tempMana;
    }

    int Clac_Skill_No3_Mana()
    {
        // Cost of the third skill, the same for all three elements: 130 at levels 0 and 1, rising
        // to 250 from level 5 up.
        int i_tempMana = 0;
        int i_lv = Require_SkillUpgradeList(UISkillType.Skill_3);

        switch (CS_player.SelectCharSkill)
        {
            case UISkillType.Skill_Fire:
            case UISkillType.Skill_Ice:
            case UISkillType.Skill_Lighting:
                switch (i_lv)
                {
                    case 0:
                    case 1:
                        i_tempMana = 130;
                        break;
                    case 2:
                        i_tempMana = 150;
                        break;
                    case 3:
                        i_tempMana = 180;
                        break;
                    case 4:
                        i_tempMana = 210;
                        break;
                    case 5:
                    default:
                        i_tempMana = 250;
                        break;
                }
                break;
        }

        return i_tempMana;
    }

    public bool UseBaseSkill(SkillName _type)
    {
        // Pays the mana for a base skill by name, without triggering a cast. It returns false,
        // spending nothing, when dead or when the mana is short.
        if (!is_play)
            return false;

        float f_tempValue = CharEnergy_MP;
        float f_tempMana = f_tempValue;
        f_tempValue -= RequestMP_F(_type);

        if (f_tempValue < 0f)
            return false;

        Set_UIUpdateType(UIUpdateType.MP, -(f_tempMana - f_tempValue));

        return true;
    }

    public bool UseBaseSkill(float f_useMp)
    {
        // Pays an explicit amount of mana under the same rules: nothing while dead, and nothing
        // when the amount is more than the current MP.
        if (!is_play)
            return false;

        float f_tempValue = CharEnergy_MP;
        float f_tempMana = f_tempValue;
        f_tempValue -= f_useMp;

        if (f_tempValue < 0f)
            return false;

        Set_UIUpdateType(UIUpdateType.MP, -(f_tempMana - f_tempValue));

        return true;
    }

    public float RequestMP_F(SkillName _type)
    {
        // Float mana cost of a base skill by name. is_default picks the element's first base skill
        // and its negation the second. Unknown names cost 0.
        float f_tempMana = 0;
        bool is_default = true;
        switch (_type)
        {
            case SkillName.FireBall:
                f_tempMana = Clac_BaseSkillMana_Fire(is_default);
                break;
            case SkillName.FireInferno:
                f_tempMana = Clac_BaseSkillMana_Fire(!is_default);
                break;
            case SkillName.IceBall:
                f_tempMana = Clac_BaseSkillMana_Ice(is_default);
                break;
            case SkillName.IceFrost:
                f_tempMana = Clac_BaseSkillMana_Ice(!is_default);
                break;
            case SkillName.Lightning:
                // Lightning is the lightning hero's BaseSkill_1 and LightningArrow its BaseSkill_2.
                f_tempMana = Clac_BaseSkillMana_Lightning(is_default);
                break;
            case SkillName.LightningArrow:
                f_tempMana = Clac_BaseSkillMana_Lightning(!is_default);
                break;
            default:
                break;
        }

        // Battle mage reduces this cost without rounding. For example, 7.5 with 0.2 becomes 6.
        f_tempMana -= f_tempMana * f_ItemOption_BattleMage;
        return f_tempMana;
    }

    float Clac_BaseSkillMana_Fire(bool is_baseskill_1)
    {
        // Fire base skill costs. The first skill climbs from 5 to 45 and the second from 7 to 8.8,
        // levels 0 and 1 share the first entry, and levels past 20 use the last.
        float f_tempMana = 0;
        if (is_baseskill_1)
        {
            switch (Require_SkillUpgradeList(UISkillType.BaseSkill_1))
            {
                case 0:
                case 1:
                    f_tempMana = 5f;
                    break;
                case 2:
                    f_tempMana = 7f;
                    break;
                case 3:
                    f_tempMana = 9f;
                    break;
                case 4:
                    f_tempMana = 11f;
                    break;
                case 5:
                    f_tempMana = 13f;
                    break;
                case 6:
                    f_tempMana = 13f;
                    break;
                case 7:
                    f_tempMana = 15f;
                    break;
                case 8:
                    f_tempMana = 15f;
                    break;
                case 9:
                    f_tempMana = 18f;
                    break;
                case 10:
                    f_tempMana = 21f;
                    break;
                case 11:
                    f_tempMana = 21f;
                    break;
                case 12:
                    f_tempMana = 23f;
                    break;
                case 13:
                    f_tempMana = 25f;
                    break;
                case 14:
                    f_tempMana = 29f;
                    break;
                case 15:
                    f_tempMana = 33f;
                    break;
                case 16:
                    f_tempMana = 37f;
                    break;
                case 17:
                    f_tempMana = 40f;
                    break;
                case 18:
                    f_tempMana = 42f;
                    break;
                case 19:
                    f_tempMana = 45f;
                    break;
                case 20:
                default:
                    f_tempMana = 45f;
                    break;
            }
        }
        else
        {
            switch (Require_SkillUpgradeList(UISkillType.BaseSkill_2))
            {
                case 0:
                case 1:
                    f_tempMana = 7f;
                    break;
                case 2:
                    f_tempMana = 7.13f;
                    break;
                case 3:
                    f_tempMana = 7.15f;
                    break;
                case 4:
                    f_tempMana = 7.17f;
                    break;
                case 5:
                    f_tempMana = 7.22f;
                    break;
                case 6:
                    f_tempMana = 7.25f;
                    break;
                case 7:
                    f_tempMana = 7.31f;
                    break;
                case 8:
                    f_tempMana = 7.35f;
                    break;
                case 9:
                    f_tempMana = 7.42f;
                    break;
                case 10:
                    f_tempMana = 7.45f;
                    break;
                case 11:
                    f_tempMana = 7.52f;
                    break;
                case 12:
                    f_tempMana = 7.6f;
                    break;
                case 13:
                    f_tempMana = 7.7f;
                    break;
                case 14:
                    f_tempMana = 7.8f;
                    break;
                case 15:
                    f_tempMana = 7.9f;
                    break;
                case 16:
                    f_tempMana = 8f;
                    break;
                case 17:
                    f_tempMana = 8.1f;
                    break;
                case 18:
                    f_tempMana = 8.2f;
                    break;
                case 19:
                    f_tempMana = 8.5f;
                    break;
                case 20:
                default:
                    f_tempMana = 8.8f;
                    break;
            }
        }

        return f_tempMana;
    }

    float Clac_BaseSkillMana_Ice(bool is_baseskill_1)
    {
        // Ice base skill costs. The first skill climbs from 4 to 45, and the second skill uses the
        // same small steps as fire's second.
        float f_tempMana = 0;
        if (is_baseskill_1)
        {
            switch (Require_SkillUpgradeList(UISkillType.BaseSkill_1))
            {
                case 0:
                case 1:
                    f_tempMana = 4f;
                    break;
                case 2:
                    f_tempMana = 6f;
                    break;
                case 3:
                    f_tempMana = 8f;
                    break;
                case 4:
                    f_tempMana = 10f;
                    break;
                case 5:
                    f_tempMana = 10f;
                    break;
                case 6:
                    f_tempMana = 12f;
                    break;
                case 7:
                    f_tempMana = 12f;
                    break;
                case 8:
                    f_tempMana = 15f;
                    break;
                case 9:
                    f_tempMana = 15f;
                    break;
                case 10:
                    f_tempMana = 17f;
                    break;
                case 11:
                    f_tempMana = 17f;
                    break;
                case 12:
                    f_tempMana = 19f;
                    break;
                case 13:
                    f_tempMana = 21f;
                    break;
                case 14:
                    f_tempMana = 25f;
                    break;
                case 15:
                    f_tempMana = 29f;
                    break;
                case 16:
                    f_tempMana = 32f;
                    break;
                case 17:
                    f_tempMana = 35f;
                    break;
                case 18:
                    f_tempMana = 38f;
                    break;
                case 19:
                    f_tempMana = 42f;
                    break;
                case 20:
                default:
                    f_tempMana = 45f;
                    break;
            }
        }
        else
        {
            switch (Require_SkillUpgradeList(UISkillType.BaseSkill_2))
            {
                case 0:
                case 1:
                    f_tempMana = 7f;
                    break;
                case 2:
                    f_tempMana = 7.13f;
                    break;
                case 3:
                    f_tempMana = 7.15f;
                    break;
                case 4:
                    f_tempMana = 7.17f;
                    break;
                case 5:
                    f_tempMana = 7.22f;
                    break;
                case 6:
                    f_tempMana = 7.25f;
                    break;
                case 7:
                    f_tempMana = 7.31f;
                    break;
                case 8:
                    f_tempMana = 7.35f;
                    break;
                case 9:
                    f_tempMana = 7.42f;
                    break;
                case 10:
                    f_tempMana = 7.45f;
                    break;
                case 11:
                    f_tempMana = 7.52f;
                    break;
                case 12:
                    f_tempMana = 7.6f;
                    break;
                case 13:
                    f_tempMana = 7.7f;
                    break;
                case 14:
                    f_tempMana = 7.8f;
                    break;
                case 15:
                    f_tempMana = 7.9f;
                    break;
                case 16:
                    f_tempMana = 8f;
                    break;
                case 17:
                    f_tempMana = 8.1f;
                    break;
                case 18:
                    f_tempMana = 8.2f;
                    break;
                case 19:
                    f_tempMana = 8.5f;
                    break;
                case 20:
                default:
                    f_tempMana = 8.8f;
                    break;
            }
        }

        return f_tempMana;
    }

    float Clac_BaseSkillMana_Lightning(bool is_baseskill_1)
    {
        float f_tempMana = 0;
        // The branches here are the reverse of the fire and ice methods: the false branch reads
        // BaseSkill_2 with the 5 to 55 table, and the true branch reads BaseSkill_1 with costs
        // from 7 to 8.5.
        if (is_baseskill_1 == false)
        {
            switch (Require_SkillUpgradeList(UISkillType.BaseSkill_2))
            {
                case 0:
                case 1:
                    f_tempMana = 5f;
                    break;
                case 2:
                    f_tempMana = 7f;
                    break;
                case 3:
                    f_tempMana = 10f;
                    break;
                case 4:
                    f_tempMana = 13f;
                    break;
                case 5:
                    f_tempMana = 16f;
                    break;
                case 6:
                    f_tempMana = 19f;
                    break;
                case 7:
                    f_tempMana = 23f;
                    break;
                case 8:
                    f_tempMana = 25f;
                    break;
                case 9:
                    f_tempMana = 27f;
                    break;
                case 10:
                    f_tempMana = 29f;
                    break;
                case 11:
                    f_tempMana = 31f;
                    break;
                case 12:
                    f_tempMana = 34f;
                    break;
                case 13:
                    f_tempMana = 36f;
                    break;
                case 14:
                    f_tempMana = 39f;
                    break;
                case 15:
                    f_tempMana = 43f;
                    break;
                case 16:
                    f_tempMana = 45f;
                    break;
                case 17:
                    f_tempMana = 47f;
                    break;
                case 18:
                    f_tempMana = 49f;
                    break;
                case 19:
                    f_tempMana = 50f;
                    break;
                case 20:
                default:
                    f_tempMana = 55f;
                    break;
            }
        }
        else
        {
            switch (Require_SkillUpgradeList(UISkillType.BaseSkill_1))
            {
                case 0:
                case 1:
                    f_tempMana = 7f;
                    break;
                case 2:
                    f_tempMana = 7.13f;
                    break;
                case 3:
                    f_tempMana = 7.15f;
                    break;
                case 4:
                    f_tempMana = 7.17f;
                    break;
                case 5:
                    f_tempMana = 7.22f;
                    break;
                case 6:
                    f_tempMana = 7.25f;
                    break;
                case 7:
                    f_tempMana = 7.31f;
                    break;
                case 8:
                    f_tempMana = 7.35f;
                    break;
                case 9:
                    f_tempMana = 7.42f;
                    break;
                case 10:
                    f_tempMana = 7.45f;
                    break;
                case 11:
                    f_tempMana = 7.52f;
                    break;
                case 12:
                    f_tempMana = 7.6f;
                    break;
                case 13:
                    f_tempMana = 7.7f;
                    break;
                case 14:
                    f_tempMana = 7.8f;
                    break;
                case 15:
                    f_tempMana = 7.9f;
                    break;
                case 16:
                    f_tempMana = 8f;
                    break;
                case 17:
                    f_tempMana = 8.1f;
                    break;
                case 18:
                    f_tempMana = 8.2f;
                    break;
                case 19:
                    f_tempMana = 8.4f;
                    break;
                case 20:
                default:
                    f_tempMana = 8.5f;
                    break;
            }
        }

        return f_tempMana;
    }

    #endregion
    #endregion

    /// <summary>
    /// UIWindowCenter
    /// </summary>
    #region [ Window ]
    public void UINPCWindow(NPC_Menus _type, bool is_enter)
    {
        // Leaving an NPC closes every secondary window and every NPC menu. Entering opens only the
        // menu for the given NPC.
        if (!is_enter)
        {
            UIWindowOther_Init();
            UINPCWIndow_Init();
        }
        else
        {
            GObj_NPC[(int)_type].SetActive(is_enter);
        }
    }

    public void UIWindow_other(UIWindowOtherType _type)
    {
        // Handles the buttons of the secondary windows. Every call first closes the main windows,
        // which also shows the joysticks, before the chosen window or action runs.
        UIWindow_Init();
        switch (_type)
        {
            case UIWindowOtherType.JewelShop:
                CS_soundManager.SoundCenter(AudioStateType.Effect_ShopAppear);
                Setting_Joystick(false);
                GObj_uiWindowOther[(int)_type].SetActive(true);
                break;
            case UIWindowOtherType.AD_Buff:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);
                // Opening the ad buff window counts as one ad view, saved through the property.
                CharAbillity_ADViewCount++;
                UINPCWindow(NPC_Menus.ads, false);

                GObj_uiWindowOther[(int)_type].SetActive(true);
                break;
            // Closes the NPC menus and moves the player to the event dungeon scene.
            case UIWindowOtherType.AD_EventDungeon:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);
                UINPCWIndow_Init();
                CS_player.MoveScene(SceneType.EventDungeon, false);
                break;
            // Swaps the NPC's skill-reset menu for the gold-for-experience question.
            case UIWindowOtherType.Trade_GoldForExp:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);

                UINPCWindow(NPC_Menus.SkillPointReset, false);
                UINPCWindow(NPC_Menus.GoldTradeExp, true);
                break;
            case UIWindowOtherType.TradeGoldExp_Yes:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);
                StartCoroutine(NPC_UIWindow_Trade());
                break;
            case UIWindowOtherType.TradeGoldExp_No:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);
                UINPCWindow(NPC_Menus.GoldTradeExp, false);
                UIWindowOther_Init();
                UINPCWindow(NPC_Menus.SkillPointReset, true);
                break;
            // Shows the skill reset window together with its confirmation question.
            case UIWindowOtherType.Reset_SkillPoint:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);

                UINPCWindow(NPC_Menus.SkillPointReset, false);
                GObj_uiWindowOther[(int)_type].SetActive(true);
                GObj_uiWindowOther[(int)UIWindowOtherType.Q_SkillPoint_Reset].SetActive(true);
                break;
            case UIWindowOtherType.Exit:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);
                UIWindowOther_Init();
                Setting_Joystick(true);
                break;
            case UIWindowOtherType.BuffExit:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);

                UIWindowOther_Init();
                UINPCWindow(NPC_Menus.ads, true);
                break;
            case UIWindowOtherType.Reset_SkillPoint_Yes:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);
                StartCoroutine(NPC_UIWindow_SkillPointReset());
                break;
            case UIWindowOtherType.Reset_SkillPoint_No:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);

                UIWindowOther_Init();
                UINPCWindow(NPC_Menus.SkillPointReset, true);
                break;
            // The jewel buff shop replaces the store menu, and the joysticks stay hidden while it
            // is open.
            case UIWindowOtherType.Btn_JewelBuffShop:
                Setting_Joystick(false);
                UINPCWindow(NPC_Menus.Store, false);
                GObj_uiWindowOther[(int)_type].SetActive(true);
                break;
            case UIWindowOtherType.JewelBuffExit:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);

                UIWindowOther_Init();
                UINPCWindow(NPC_Menus.Store, true);
                break;
            // Closes the NPC menus and moves the player to the castle dungeon scene.
            case UIWindowOtherType.AD_Dungeon_Castle:
                CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);
                UINPCWIndow_Init();
                CS_player.MoveScene(SceneType.DungeonCastle, false);
                break;
            default:
                break;
        }

    }

    IEnumerator NPC_UIWindow_Trade()
    {
        int _i_gold = CharAbility_Gold;
        int _i_viewNum = (int)UIWindowOtherType.Success_Trade;
        // Needs at least 10 gold; with less, the failure window is shown and nothing is traded.
        if (_i_gold < 10)
        {
            _i_viewNum = (int)UIWindowOtherType.Fail_Trade;
        }
        else
        {
            // Gold is traded for experience at 10 gold per point and the rest is kept. For
            // example, 95 gold gives 9 experience and leaves 5 gold.
            int _i_useGold = _i_gold / 10;
            int _i_leftGold = _i_gold % 10; 
            
            CharAbility_Gold = _i_leftGold;
            Set_CharExp_Accumulation(_i_useGold);
        }
        
        // Shows the trade result for one second of scaled time, then returns to the NPC's
        // skill-reset menu. The wait ends early if the character dies.
        UINPCWindow(NPC_Menus.GoldTradeExp, false);
        GObj_uiWindowOther[(int)UIWindowOtherType.Trade1s].SetActive(true);
        GObj_uiWindowOther[_i_viewNum].SetActive(true);

        float _f_time = 0;

        while (is_play)
        {
            _f_time += Time.deltaTime;
            yield return null;

            if (_f_time >= 1f)
                break;
        }

        UIWindowOther_Init();
        UINPCWindow(NPC_Menus.SkillPointReset, true);
    }

    IEnumerator NPC_UIWindow_SkillPointReset()
    {
        // Resetting costs 5 jewels. With fewer, the question is replaced by the failure window and
        // nothing changes.
        if (CharAbillity_Jewel < 5)
        {
            GObj_uiWindowOther[(int)UIWindowOtherType.Q_SkillPoint_Reset].SetActive(false);
            GObj_uiWindowOther[(int)UIWindowOtherType.Fail_Jewel].SetActive(true);
        }
        else
        {
            CharAbillity_Jewel -= 5;
            Jewel_View();

            GObj_uiWindowOther[(int)UIWindowOtherType.Q_SkillPoint_Reset].SetActive(false);

            int _i_skillPoint = 0;

            // Only the levels bought with points are refunded (SkillLV_Original, without the item
            // bonuses). Slots 0 and 2 start at level 1 for free (see Skill_Init), so only levels
            // above 1 are refunded there; unlearned slots refund nothing. For example, bought
            // levels {3,0,2,4,...} refund 2+0+1+4.
            for (int i = 0; i < i_SkillLV.Length; ++i)
            {
                if (i == (int)UISkillType.BaseSkill_1 || i == (int)UISkillType.BaseSkill_2)
                {
                    _i_skillPoint += SkillLV_Original((UISkillType)i) - 1;
                }
                else if (i_SkillLV[i] != 0)
                {
                    _i_skillPoint += SkillLV_Original((UISkillType)i);
                }
            }
            // The refund is added to the points still unspent, so the total becomes every bought
            // level plus the unspent points.
            _i_skillPoint += CharSkillPoint;

            CharSkillPoint = _i_skillPoint;
            IS_NewSkillPointEffect = true;

            // Skill_Init clears the slots after the refund has been counted. The order matters,
            // because the refund reads the levels this clears.
            Skill_Init();
        }

        // Holds the result for one second of scaled time before returning to the NPC menu.
        float _f_time = 0;

        while (is_play)
        {
            _f_time += Time.deltaTime;
            yield return null;

            if (_f_time >= 1f)
                break;
        }

        UIWindowOther_Init();
        UINPCWindow(NPC_Menus.SkillPointReset, true);
    }

    public void UIWindow_Center(UIWindowType _type)
    {
        // Opens or closes the main windows. The character, item and skill windows freeze time,
        // while the store keeps the game running. Exit unfreezes time and returns to plain
        // gameplay.
        switch (_type)
        {
            case UIWindowType.Btn_Char:
            case UIWindowType.Btn_Item:
            case UIWindowType.Btn_Skill:
            case UIWindowType.Btn_Store:
                if(_type != UIWindowType.Btn_Store)
                    Time.timeScale = 0;

                Setting_Joystick(false);
                UiWindowEnable((int)_type);
                break;
            // Time is restored before the windows are closed. The click sound is skipped when the
            // sound manager has not been found yet, which can happen before Start.
            case UIWindowType.Btn_Exit:
                Time.timeScale = 1;

                if (CS_soundManager != null)
                    CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);
                UIWindow_Init();
                break;
            case UIWindowType.Btn_Left:
                UIWindow_Control(false);
                break;
            case UIWindowType.Btn_Right:
                UIWindow_Control(true);
                break;
            case UIWindowType.Btn_Portal:
                Portal_Call();
                break;
            case UIWindowType.Btn_GateWayExit:
                Call_GateWayList(false);
                break;
            default:
                break;
        }
    }
    #endregion

    #region [ Portal_Manager ]
    void Portal_Call()
    {
        // Starts the portal channel once; further presses are ignored until it is cancelled or a
        // level load clears is_portal.
        if (is_portal)
            return;

        is_portal = true;
        CS_portalManager.PortalGuageState(true);  
    }

    public bool Check_UsePortal()
    {
        // Lets callers ask whether a portal channel is running.
        return is_portal;
    }

    public void PortalCancle()
    { 
        // Does nothing while the portal manager reports itself invincible. Otherwise it clears the
        // flag and cancels the channel, as happens on every enemy hit.
        if (CS_portalManager.Invincible)
            return;

        is_portal = false;
        CS_portalManager.Portal_Cancle();
    }
    #endregion

    #region [ UIWindow_Control ]
    void UIWindow_Control(bool is_next)
    {
        // Steps between the character, item and skill windows. Stepping back from an index of 1 or
        // less wraps to Btn_Skill, and stepping forward past Btn_Skill wraps to Btn_Char.
        int i_windowIndex = (int)CurUiWindowType;
        if (!is_next)
        {
            i_windowIndex -= 1;
            if (i_windowIndex <= 0)
            {
                i_windowIndex = (int)UIWindowType.Btn_Skill;
            }
        }
        else
        {
            i_windowIndex += 1;
            if (i_windowIndex >= ((int)UIWindowType.Btn_Skill + 1))
            {
                i_windowIndex = (int)UIWindowType.Btn_Char;
            }
        }

        UiWindowEnable(i_windowIndex);
    }

    /// <summary>
    /// Switches the open main window: it hides the previous window and its scroll lists, then shows
    /// the new one with its container and scroll lists.
    /// </summary>
    void UiWindowEnable(int i_index)
    {
        if (CurUiWindowType != UIWindowType.Btn_NULL)
        {
            GObj_UIWindow[(int)CurUiWindowType].SetActive(false);

            if (CurUiWindowType == UIWindowType.Btn_Item)
            {
                GObj_ScrollList[(int)UIScrollType.InventoryWindow].SetActive(false);
            }
            else if (CurUiWindowType == UIWindowType.Btn_Store)
            {
                GObj_ScrollList[(int)UIScrollType.InventoryWindow].SetActive(false);
                GObj_ScrollList[(int)UIScrollType.StoreWindow].SetActive(false);
            }
        }

        // The parent is activated as well, since UIWindow_Init may have hidden the shared
        // container.
        GObj_UIWindow[i_index].SetActive(true);
        GObj_UIWindow[i_index].transform.parent.gameObject.SetActive(true);

        // Window 0 is shown beside every window except the store.
        if(i_index != (int)UIWindowType.Btn_Store)
            GObj_UIWindow[0].SetActive(true);

        // Remembered so the next switch knows what to hide and UIWindow_Control knows where to
        // step from.
        CurUiWindowType = (UIWindowType)i_index;

        //아이템 창을 열면 이펙트 꺼짐.
        if (i_index == (int)UIWindowType.Btn_Item)
        {
            IS_NewItemEffect = false;
            GObj_ScrollList[(int)UIScrollType.InventoryWindow].SetActive(true);
        }
        else if (i_index == (int)UIWindowType.Btn_Store)
        {
            CS_soundManager.SoundCenter(AudioStateType.Effect_ShopAppear);
            GObj_ScrollList[(int)UIScrollType.InventoryWindow].SetActive(true);
            GObj_ScrollList[(int)UIScrollType.StoreWindow].SetActive(true);
        } 
    }
    #endregion

    #region [ Skill_Manager_Center ]
    //Skill Tree Manager
    #region [ Skill_Init ]
    //Init_SkillTress
    public void Skill_Init_start()
    {
        // First-time setup of the skill tree. The two base skills start at level 1, and every
        // other slot starts at 0 with its bonus flag cleared. Slots 0 to 6 are set up for the
        // chosen element and slots 7 to 13 as passives numbered from 0.
        int i_tempLV = 0;
        UISkillType Skill_currUse = UISkillType.BaseSkill_1;
     

        for (int i = 0; i < i_SkillLV.Length; ++i)
        {
            if (i == (int)UISkillType.BaseSkill_1 || i == (int)UISkillType.BaseSkill_2)
            {
                i_SkillLV[i] = 1;
            }
            else
            {
                i_SkillLV[i] = 0;
                is_ApplyAllSkill[i] = false;
            }

            i_tempLV = i;

            // Slot indices from 7 to 13 are shifted down by 7 to give the passive's own index.
            if (i_tempLV < 7)
                Skill_currUse = CS_player.SelectCharSkill;
            else if (i_tempLV >= 7 && i_tempLV < 14)
            {
                i_tempLV -= 7;
                Skill_currUse = UISkillType.Passive_fastcast;
            }

            // Every book, including the two base skills, is re-initialised here. Skill_Init below
            // skips the base skills.
            SkillTree[i].Skill_Init(Skill_currUse, i_tempLV);
        }
    }

    /// <summary>
    /// Used by the skill-point reset. Every non-base slot returns to 0 and its books are
    /// re-initialised, the base skills keep their free level plus any bonuses already applied, and
    /// every level is saved.
    /// </summary>
    public void Skill_Init()
    {
        int i_tempLV = 0;
        UISkillType Skill_currUse = UISkillType.BaseSkill_1;

        for (int i = 0; i < i_SkillLV.Length; ++i)
        {
            // Slots 0 and 2 keep the item bonuses they already hold on top of their free level.
            if (i == (int)UISkillType.BaseSkill_1 || i == (int)UISkillType.BaseSkill_2)
            {
                i_SkillLV[i] = 1 + (is_ApplyAllSkill[i] ? i_ItemOption_AllSkill + i_itemOptionSkillLV[i] : 0);
            }
            else
            {
                i_SkillLV[i] = 0;
                is_ApplyAllSkill[i] = false;
            }

            i_tempLV = i;

            if (i_tempLV < 7)
                Skill_currUse = CS_player.SelectCharSkill;
            else if (i_tempLV >= 7 && i_tempLV < 14)
            {
                i_tempLV -= 7;
                Skill_currUse = UISkillType.Passive_fastcast;
            }

            // The base skill books are left as they are, so the chosen base skill and its learned
            // state survive a reset.
            if (i != (int)UISkillType.BaseSkill_1 && i != (int)UISkillType.BaseSkill_2)
            {
                SkillTree[i].Skill_Init(Skill_currUse, i_tempLV);
            }

            // Every slot's level display is refreshed, including the base skills whose books were
            // not re-initialised.
            SkillTree[i].SkillUpgradeLVView(Require_SkillUpgradeList((UISkillType)i));

            if (CS_superManager != null)
            {
                // Saves each slot's level, bonuses included, when a save object exists.
                CS_superManager.SkillList_Save(i, i_SkillLV[i]);
            }
        }
    }
    #endregion

    #region [ Skill_Upgrade ]

    /// <summary>
    /// Marks the button of one active skill as not yet usable, for skills 1 to 3 only.
    /// </summary>
    public void Skill_Active_init(UISkillType _type)
    {
        switch (_type)
        {
            case UISkillType.Skill_1:
                UIBtn_Menus[(int)SkillBtnType.Skill_no1].Set_UsedSkill = false;
                break;
            case UISkillType.Skill_2:
                UIBtn_Menus[(int)SkillBtnType.Skill_no2].Set_UsedSkill = false;
                break;
            case UISkillType.Skill_3:
                UIBtn_Menus[(int)SkillBtnType.Skill_no3].Set_UsedSkill = false;
                break;
        }
    }

    /// <summary>
    /// Active_Skill_Upgrade
    /// </summary>
    #region [ Active_Skill_Upgrade ]

    public void SkillUpgrade_start(UISkillType _type, int i_setLVValue)
    {
        // Restores a saved level directly. No bonus handling, no save and no point cost happen
        // here, so the value given is stored as it is. It then refreshes the book, enables the
        // skill's button, and re-checks which base skill is selected.
        i_SkillLV[(int)_type] = i_setLVValue;

        SkillTree[(int)_type].SkillUpgradeLVView(Require_SkillUpgradeList(_type));


        int i_tempLV = (int)_type;
        UISkillType Skill_currUse = UISkillType.BaseSkill_1;

        if (i_tempLV < 7)
            Skill_currUse = CS_player.SelectCharSkill;
        else if (i_tempLV >= 7 && i_tempLV < 14)
        {
            i_tempLV -= 7;
            Skill_currUse = UISkillType.Passive_fastcast;
        }

        // The book's setup uses the same slot mapping as Skill_Init: the element below slot 7, and
        // passives from 7 to 13 with the index shifted by 7.
        SkillTree[(int)_type].SkillSetting(Skill_currUse, i_tempLV);

        // The matching skill button is marked usable, whatever level was given.
        switch (_type)
        {
            case UISkillType.Skill_1:
                if (!UIBtn_Menus[(int)SkillBtnType.Skill_no1].Set_UsedSkill)
                {
                    UIBtn_Menus[(int)SkillBtnType.Skill_no1].Set_UsedSkill = true;
                }
                break;
            case UISkillType.Skill_2:
                if (!UIBtn_Menus[(int)SkillBtnType.Skill_no2].Set_UsedSkill)
                {
                    UIBtn_Menus[(int)SkillBtnType.Skill_no2].Set_UsedSkill = true;
                }
                break;
            case UISkillType.Skill_3:
                if (!UIBtn_Menus[(int)SkillBtnType.Skill_no3].Set_UsedSkill)
                {
                    UIBtn_Menus[(int)SkillBtnType.Skill_no3].Set_UsedSkill = true;
                }
                break;
        }

        // Changing a base skill may change which base skill is learned, so the selected one is
        // re-checked.
        if (_type == UISkillType.BaseSkill_1 || _type == UISkillType.BaseSkill_2)
        {
            SkillUpgrade_SubBaseCheck();
        }
    }

    public void Skill_Upgrade_start_LastCheck()
    {
        // Run after loading. When points remain, it enables the upgrade buttons for slots up to
        // Skill_3. A negative count is clamped to 0 and the buttons are turned off.
        bool is_state = false;

        if (CharSkillPoint <= 0)
        {
            CharSkillPoint = 0;
        }
        else
        {
            is_state = true;
        }

        for (int i = 0; i <= (int)UISkillType.Skill_3; ++i)
            SkillTree[i].SkillUpgradeBtn = is_state;
    }

    public void SkillUpgrade(UISkillType _type, int i_setLVValue)
    {
        // Learning a slot from level 0 folds in all current item bonuses and sets the flag, so
        // later bonus changes adjust instead of adding again. For example, all-skill 1 and a slot
        // bonus of 2 take a new slot from 0 to 4.
        if (Require_SkillUpgradeList(_type) == 0)
        {
            is_ApplyAllSkill[(int)_type] = true;
            i_SkillLV[(int)_type] += i_setLVValue + i_ItemOption_AllSkill + i_itemOptionSkillLV[(int)_type];
        }
        else
        {
            // An already learned slot only gains the levels bought.
            i_SkillLV[(int)_type] += i_setLVValue;
        }

        // The book shows the full level, bonuses included.
        SkillTree[(int)_type].SkillUpgradeLVView(Require_SkillUpgradeList(_type));

        if (CS_superManager != null)
        {
            // The saved level includes bonuses, matching what SkillUpgrade_start later restores.
            CS_superManager.SkillList_Save((int)_type, i_SkillLV[(int)_type]);
        }

        int i_tempLV = (int)_type;
        UISkillType Skill_currUse = UISkillType.BaseSkill_1;

        if (i_tempLV < 7)
            Skill_currUse = CS_player.SelectCharSkill;
        else if (i_tempLV >= 7 && i_tempLV < 14)
        {
            i_tempLV -= 7;
            Skill_currUse = UISkillType.Passive_fastcast;
        }

        // Refreshes the book's setup with the same element or passive mapping used elsewhere.
        SkillTree[(int)_type].SkillSetting(Skill_currUse, i_tempLV);
        
        switch (_type)
        {
            case UISkillType.Skill_1:
                
                if (!UIBtn_Menus[(int)SkillBtnType.Skill_no1].Set_UsedSkill)
                {
                    UIBtn_Menus[(int)SkillBtnType.Skill_no1].Set_UsedSkill = true;
                }

                break;
            case UISkillType.Skill_2:
                if (!UIBtn_Menus[(int)SkillBtnType.Skill_no2].Set_UsedSkill)
                {
                    UIBtn_Menus[(int)SkillBtnType.Skill_no2].Set_UsedSkill = true;
                }

                break;
            case UISkillType.Skill_3:
                if (!UIBtn_Menus[(int)SkillBtnType.Skill_no3].Set_UsedSkill)
                {
                    UIBtn_Menus[(int)SkillBtnType.Skill_no3].Set_UsedSkill = true;
                }
                break;
        }

        // A base skill that is now learned may need to become the selected attack.
        if (_type == UISkillType.BaseSkill_1 || _type == UISkillType.BaseSkill_2)
        {
            SkillUpgrade_SubBaseCheck();
        }

        // When points run out, the count is clamped at 0 and the upgrade buttons are turned off.
        if (CharSkillPoint <= 0)
        {
            CharSkillPoint = 0;
            for (int i = 0; i <= (int)UISkillType.Skill_3; ++i)
                SkillTree[i].SkillUpgradeBtn = false;
        }
    }

    public void SkillUpgrade(UISkillType _type)
    {
        // Spends one point to raise a slot by one level. With no points it only clamps the count
        // to 0 and returns.
        if (CharSkillPoint <= 0)
        {
            CharSkillPoint = 0;
            return;
        }

        CharSkillPoint -= 1;
        SkillUpgrade(_type, 1);
    }
    #endregion

    #region [ SubBaseSkill_Check ]
    void SkillUpgrade_SubBaseCheck()
    {
        // When exactly one base skill is learned, it becomes the selected attack. When both or
        // neither are learned, the current choice is kept.
        bool is_basicSkill_1 = SkillTree[(int)UISkillType.BaseSkill_1].SkillLearn;
        bool is_basicSkill_2 = SkillTree[(int)UISkillType.BaseSkill_2].SkillLearn;

        if (is_basicSkill_1 && is_basicSkill_2)
        {

        }
        else if (is_basicSkill_1 && !is_basicSkill_2)
        {
            BaseSkillSelect(UISkillType.BaseSkill_1);
        }
        else if (!is_basicSkill_1 && is_basicSkill_2)
        {
            BaseSkillSelect(UISkillType.BaseSkill_2);
        }
    }
    #endregion
    #endregion

    #region [ SkillUpgradeRequireTree ]
    public int Require_SkillUpgradeList(UISkillType _requireType)
    {
        // Current level of a slot, including any item bonuses already applied; 0 means not
        // learned.
        return i_SkillLV[(int)_requireType];
    }

    public int SkillLV_Original(UISkillType _type)
    {
        // Level without the item bonuses. For example, 5 with an all-skill bonus of 1 and a slot
        // bonus of 2 gives 2. This matches the bought level only after the bonuses have been
        // folded in.
        return Require_SkillUpgradeList(_type) - i_ItemOption_AllSkill - i_itemOptionSkillLV[(int)_type];
    }
    #endregion

    #region [ OptionSkillLV ]
    /// <summary>
    /// Changes the item bonus for one slot. The bonus itself never goes below 0. For a learned
    /// slot, the level is adjusted by the change in bonus. An unlearned slot only records the
    /// bonus, which SkillUpgrade applies when the slot is learned.
    /// </summary>
    public void ItemOption_Skill(UISkillType _type, int i_value)
    {
        int i_prevBonus = i_itemOptionSkillLV[(int)_type];

        i_itemOptionSkillLV[(int)_type] += i_value;

        // An item removing more bonus than was added leaves the bonus at 0 instead of a negative
        // value.
        if (i_itemOptionSkillLV[(int)_type] < 0)
            i_itemOptionSkillLV[(int)_type] = 0;

        if (Require_SkillUpgradeList(_type) == 0)
            return;
        
        // The first time, the whole bonus is added. After that the old bonus is taken out before
        // the new one goes in. For example, level 3 with bonus 1, then +2: 3 - 1 + 3 = 5. Removing
        // all 3 later gives 5 - 3 + 0 = 2.
        if (is_ApplyAllSkill[(int)_type] == false)
            is_ApplyAllSkill[(int)_type] = true;
       else
            i_SkillLV[(int)_type] -= i_prevBonus;
    
        i_SkillLV[(int)_type] += i_itemOptionSkillLV[(int)_type];

        // Only the book's display is refreshed here; the level is not saved.
        SkillTree[(int)_type].SkillUpgradeLVView(i_SkillLV[(int)_type]);
    }

    /// <summary>
    /// Changes the all-skill bonus and re-applies it to every learned slot in the same swap-out,
    /// swap-in way. Unlearned slots receive it when they are first learned.
    /// </summary>
    public void ItemOption_AllSkill(int i_value)
    {
        int i_prevBonus = i_ItemOption_AllSkill;

        i_ItemOption_AllSkill += i_value;

        if (i_ItemOption_AllSkill < 0)
            i_ItemOption_AllSkill = 0;

        for (int i = 0; i < i_SkillLV.Length; ++i)
        {
            // Slots at level 0 are skipped, so the bonus can never teach a skill by itself.
            if (i_SkillLV[i] != 0)
            {
                if (is_ApplyAllSkill[i] == false)
                    is_ApplyAllSkill[i] = true;
                else
                    i_SkillLV[i] -= i_prevBonus; // AllSkill이 적용되어 있는 상태이면 AllSkill옵션 값으로 제거함.

                // For example, a flagged slot at level 4 with the bonus going from 0 to 1 becomes
                // 4 - 0 + 1 = 5.
                i_SkillLV[i] += i_ItemOption_AllSkill;

                SkillTree[i].SkillUpgradeLVView(i_SkillLV[i]);
            }
        }
    }

    /// <summary>
    /// Turns an item's per-skill bonus into a slot bonus, but only when the item's element matches
    /// the chosen element. The third skills are not mapped here.
    /// </summary>
    public void ItemOption_ActiveSkill(UISkillType _type, SkillName _name, int i_value)
    {
        if (CS_player.SelectCharSkill == _type)
        {
            switch (_name)
            {
                case SkillName.FireBall:
                case SkillName.IceBall:
                case SkillName.Lightning:
                    ItemOption_Skill(UISkillType.BaseSkill_1, i_value);
                    break;
                case SkillName.FireInferno:
                case SkillName.IceFrost:
                case SkillName.LightningArrow:
                    ItemOption_Skill(UISkillType.BaseSkill_2, i_value);
                    break;
                case SkillName.FireRingOfFire:
                case SkillName.IceBlast:
                case SkillName.LightningNova:
                    ItemOption_Skill(UISkillType.Skill_2, i_value);
                    break;
                case SkillName.FireWall:
                case SkillName.IceFreezing:
                case SkillName.LightningConfuse:
                    ItemOption_Skill(UISkillType.Skill_1, i_value);
                    break;
            }
        }
    }
    #endregion

    #region [ SkillTreeSetting ]
    /// <summary>
    /// Sets up the skill tree and the HUD for an element. Books 0 to 6 get the element's skills and
    /// books 7 to 13 the passives. The choice is then stored on the player, and the joystick
    /// texture, button sprites, labels and character image follow it.
    /// </summary>
    public void SkillTreeSetting(UISkillType _type)
    {
        int i_tempLV = 0;
        
        int i_passiveIndex = 0;
        for (i_tempLV = 0; i_tempLV < 7; ++i_tempLV)
        {
            if (SkillTree[i_tempLV].gameObject.activeSelf)
                SkillTree[i_tempLV].SkillSetting(_type, i_tempLV);
        }

        // The passive index goes up even for inactive books, so each passive keeps its own index.
        for (i_tempLV = 7; i_tempLV <= 13; ++i_tempLV)
        {
            if (SkillTree[i_tempLV].gameObject.activeSelf)
                SkillTree[i_tempLV].SkillSetting(UISkillType.Passive_fastcast, i_passiveIndex);
            
            i_passiveIndex++;
        }

        // Stored after the books are set up but before the joystick texture is picked, because the
        // texture lookup reads this choice.
        CS_player.SelectCharSkill = _type;

        BaseSkillSelect_JoyStick(CS_player.CharUseAttackSkill);

        switch (_type)
        {
            case UISkillType.Skill_Fire:
                UIBtn_Menus[(int)SkillBtnType.Skill_no1].ChangeSkillType("sub skill button2_1");
                UIBtn_Menus[(int)SkillBtnType.Skill_no2].ChangeSkillType("sub skill button2_2");
                UIBtn_Menus[(int)SkillBtnType.Skill_no3].ChangeSkillType("sub skill button2_3");
                UI_skillTypeName.spriteName = "txt_fire";
                UI_skillTypeCharView.spriteName = "character button2_wizard1";
                break;
            case UISkillType.Skill_Ice:
                UIBtn_Menus[(int)SkillBtnType.Skill_no1].ChangeSkillType("sub skill button3_1");
                UIBtn_Menus[(int)SkillBtnType.Skill_no2].ChangeSkillType("sub skill button3_2");
                UIBtn_Menus[(int)SkillBtnType.Skill_no3].ChangeSkillType("sub skill button3_3");
                UI_skillTypeName.spriteName = "txt_ice";
                UI_skillTypeCharView.spriteName = "character button2_wizard2";
                break;
            case UISkillType.Skill_Lighting:
                UIBtn_Menus[(int)SkillBtnType.Skill_no1].ChangeSkillType("sub skill button1_1");
                UIBtn_Menus[(int)SkillBtnType.Skill_no2].ChangeSkillType("sub skill button1_2");
                UIBtn_Menus[(int)SkillBtnType.Skill_no3].ChangeSkillType("sub skill button1_3");
                UI_skillTypeName.spriteName = "txt_lightning";
                UI_skillTypeCharView.spriteName = "character button2_wizard3";
                break;
        }

        // The player also updates its own character image for the new element.
        CS_player.Set_SkillType_CharImage(_type);
    }

    /// <summary>
    /// Players_DescriptionName
    /// </summary>
    #region [ Description_SkillName ]
    void Skill_DescriptionName(UISkillType _curType)
    {
        // Picks the name sprite for an active skill from the chosen element and slot. An unmatched
        // pair leaves the sprite name empty.
        string _descriptionName = string.Empty;
        switch (CS_player.SelectCharSkill)
        {
            case UISkillType.Skill_Fire:
                switch (_curType)
                {
                    case UISkillType.BaseSkill_1:
                        _descriptionName = "txt_fireball";
                        break;
                    case UISkillType.BaseSkill_2:
                        _descriptionName = "txt_inferno";
                        break;
                    case UISkillType.Skill_1:
                        _descriptionName = "txt_firewall";
                        break;
                    case UISkillType.Skill_2:
                        _descriptionName = "txt_ringoffire";
                        break;
                    case UISkillType.Skill_3:
                        _descriptionName = "txt_meteor";
                        break;
                }
                break;
            case UISkillType.Skill_Ice:
                switch (_curType)
                {
                    case UISkillType.BaseSkill_1:
                        _descriptionName = "txt_iceball";
                        break;
                    case UISkillType.BaseSkill_2:
                        _descriptionName = "txt_frost";
                        break;
                    case UISkillType.Skill_1:
                        _descriptionName = "txt_freezing";
                        break;
                    case UISkillType.Skill_2:
                        _descriptionName = "txt_iceblast";
                        break;
                    case UISkillType.Skill_3:
                        _descriptionName = "txt_blizzard";
                        break;
                }
                break;
            case UISkillType.Skill_Lighting:
                switch (_curType)
                {
                    case UISkillType.BaseSkill_1:
                        _descriptionName = "txt_lightning";
                        break;
                    case UISkillType.BaseSkill_2:
                        _descriptionName = "txt_l_arrow";
                        break;
                    case UISkillType.Skill_1:
                        _descriptionName = "txt_chaos";
                        break;
                    case UISkillType.Skill_2:
                        _descriptionName = "txt_lightningnova";
                        break;
                    case UISkillType.Skill_3:
                        _descriptionName = "txt_thunderstorm";
                        break;
                }
                break;
        }

        UI_description.spriteName = _descriptionName;
    }

    /// <summary>
    /// Name sprite for a passive skill; an unmatched type leaves the sprite name empty.
    /// </summary>
    void Skill_DescriptionNamePassive(UISkillType _curType)
    {
        string _descriptionName = string.Empty;
        switch (_curType)
        {
            case UISkillType.Passive_healthup:
                _descriptionName = "txt_lifeup";
                break;
            case UISkillType.Passive_manaup:
                _descriptionName = "txt_manaup";
                break;
            case UISkillType.Passive_rush:
                _descriptionName = "txt_rush";
                break;
            case UISkillType.Passive_focus:
                _descriptionName = "txt_focus";
                break;
            case UISkillType.Passive_resist:
                _descriptionName = "txt_poisonresist";
                break;
            case UISkillType.Passive_battlemage:
                _descriptionName = "txt_battlemage";
                break;
            case UISkillType.Passive_fastcast:
                _descriptionName = "txt_fastcast";
                break;
        }

        UI_description.spriteName = _descriptionName;
    }

    /// <summary>
    /// Hides the skill description after three seconds of scaled time. Because SkillDescription
    /// resets the timer on each new tap, the three seconds count from the last tap.
    /// </summary>
    IEnumerator Skill_DescriptionViewTime(UISkillType _curType)
    {
        float _f_timer = 3f;
        while (Description)
        {
            _f_descriptionTime += Time.deltaTime;

            yield return null;

            if (_f_descriptionTime >= _f_timer)
                break;
        }

        // The timer is cleared so the next description starts counting from zero.
        _f_descriptionTime = 0;
        Description = false;
        UI_description.gameObject.SetActive(Description);
    }

    Vector3 Skill_DescriptionPos(int i_index)
    {
        // The offsets are built on first use. Entries exist for slots 0 to 13.
        if (Vec3_descriptionPos == null || Vec3_descriptionPos.Length == 0)
        {
            Init_Skill_DescriptionPos();
        }

        return Vec3_descriptionPos[i_index];
    }

    void Init_Skill_DescriptionPos()
    {
        Vec3_descriptionPos = new Vector3[14];

        Vec3_descriptionPos[0] = XYZ(-90f, -80, 0);
        Vec3_descriptionPos[1] = XYZ(0f, 0, 0);

        Vec3_descriptionPos[2] = XYZ(-80f, -80, 0);
        Vec3_descriptionPos[3] = XYZ(0f, 0, 0);

        Vec3_descriptionPos[4] = XYZ(-100f, -80, 0);

        Vec3_descriptionPos[5] = XYZ(-130f, -80, 0);
        Vec3_descriptionPos[6] = XYZ(80f, 70, 0);
        Vec3_descriptionPos[7] = XYZ(-90, -80, 0);

        Vec3_descriptionPos[8] = XYZ(-140f, -80, 0);
        Vec3_descriptionPos[9] = XYZ(-70f, -80, 0);
        Vec3_descriptionPos[10] = XYZ(-124f, -80, 0);
        Vec3_descriptionPos[11] = XYZ(-150f, -80, 0);
        Vec3_descriptionPos[12] = XYZ(-133f, -80, 0);
        Vec3_descriptionPos[13] = XYZ(-20f, 30, 0);
    }
    #endregion
    #endregion

    #region [ SkillDescription ]

    public bool Description
    {
        get { return is_description; }
        set { is_description = value; }
    }

    /// <summary>
    /// Shows a skill's name next to its icon. Types below Passive_healthup in enum order are
    /// treated as element skills and the rest as passives. The label is moved under the icon and
    /// placed by slot.
    /// </summary>
    public void SkillDescription(UISkillType _curType, Transform Trans_skillIcon)
    {
        if (_curType < UISkillType.Passive_healthup)
        {
            Skill_DescriptionName(_curType);
        }
        else 
        {
            Skill_DescriptionNamePassive(_curType);
        }

        // The description is re-parented to the tapped icon, so its position is relative to that
        // icon.
        UI_description.transform.parent = Trans_skillIcon;
        UI_description.transform.localPosition = Skill_DescriptionPos((int)_curType);
        // Only the first tap starts the hide timer. Later taps while it is visible just restart
        // the count.
        if (!Description)
        {
            Description = true;
            UI_description.gameObject.SetActive(Description);
            StartCoroutine(Skill_DescriptionViewTime(_curType));
        }
        else
        {
            _f_descriptionTime = 0;
        }

    }

    public void BaseSkillSelect( UISkillType _curType )
    {
        // Makes a base skill the active attack: its book is enabled, the other base skill's book
        // disabled, and the player and joystick texture updated.
        SkillTree[(int)_curType].BaseSkillEnable(true);
        CS_player.CharUseAttackSkill = _curType;

        BaseSkillSelect_JoyStick(CS_player.CharUseAttackSkill);

        if (_curType == UISkillType.BaseSkill_1)
        {
            SkillTree[(int)UISkillType.BaseSkill_2].BaseSkillEnable(false);
        }
        else if (_curType == UISkillType.BaseSkill_2)
        {
            SkillTree[(int)UISkillType.BaseSkill_1].BaseSkillEnable(false);
        }
    }

    void BaseSkillSelect_JoyStick(UISkillType _type)
    {
        // Picks the right joystick's texture from the element and the active base skill, two
        // textures per element. Any other skill type leaves the texture unchanged.
        switch (CS_player.SelectCharSkill)
        {
            case UISkillType.Skill_Fire:
                if (_type == UISkillType.BaseSkill_1)
                {
                    GObj_joystick[1].GetComponent<EasyJoystick>().touchTexture = Tex_joystick[0];
                }
                else if (_type == UISkillType.BaseSkill_2)
                {
                    GObj_joystick[1].GetComponent<EasyJoystick>().touchTexture = Tex_joystick[1];
                }
                break;
            case UISkillType.Skill_Ice:
                if (_type == UISkillType.BaseSkill_1)
                {
                    GObj_joystick[1].GetComponent<EasyJoystick>().touchTexture = Tex_joystick[2];
                }
                else if (_type == UISkillType.BaseSkill_2)
                {
                    GObj_joystick[1].GetComponent<EasyJoystick>().touchTexture = Tex_joystick[3];
                }
                break;
            case UISkillType.Skill_Lighting:
                if (_type == UISkillType.BaseSkill_1)
                {
                    GObj_joystick[1].GetComponent<EasyJoystick>().touchTexture = Tex_joystick[4];
                }
                else if (_type == UISkillType.BaseSkill_2)
                {
                    GObj_joystick[1].GetComponent<EasyJoystick>().touchTexture = Tex_joystick[5];
                }
                break;
        }
    }
    #endregion

    #region [ Skill_Damage_Bonus ]
    public float Get_SkillLVDamage(SkillName _type)
    {
        // Damage for a skill at its current level, plus the flat item damage bonus. For example, a
        // fireball at level 3 deals 10, plus a bonus of 2 gives 12. Unknown names get only the
        // bonus.
        float f_result = 0f;
        switch (_type)
        {
            case SkillName.FireBall:
                f_result = SkillDamage_FireBall();
                break;
            case SkillName.FireInferno:
                f_result = SkillDamage_FireInferno();
                break;
            case SkillName.FireWall:
                f_result = SkillDamage_FireWall();
                break;
            case SkillName.FireRingOfFire:
                f_result = SkillDamage_FireRingOfFire();
                break;
            case SkillName.FireMeteor:
                f_result = SkillDamage_FireMeteor();
                break;
            case SkillName.IceBall:
                f_result = SkillDamage_IceBall();
                break;
            case SkillName.IceFrost:
                f_result = SkillDamage_IceFrost();
                break;
            case SkillName.IceFreezing:
                f_result = SkillDamage_IceFreezing();
                break;
            case SkillName.IceBlast:
                f_result = SkillDamage_IceBlast();
                break;
            case SkillName.IceBlizzard:
                f_result = SkillDamage_IceBlizzard();
                break;
            case SkillName.Lightning:
                f_result = SkillDamage_Lightning();
                break;
            case SkillName.LightningArrow:
                f_result = SkillDamage_LightningArrow();
                break;
            case SkillName.LightningConfuse:
                f_result = SkillDamage_LightningConfuse();
                break;
            case SkillName.LightningNova:
                f_result = SkillDamage_LightningNova();
                break;
            case SkillName.LightningThunderstorm:
                f_result = SkillDamage_LightningThunderstorm();
                break;
            default:
                break;
        }

        f_result += f_ItemOption_AddDamage;
        return f_result;
    }

    public void SkillDamageViewerPos(Vector3 Vec3_enemyPos, float f_damage)
    {
        // Shows a floating damage number over an enemy, using a pooled label placed on the UI
        // layer.
        GameObject _item = Pool_viewHitDamage.Newitem();
        if (_item == null)
            return;

        if(UICam == null)
            UICam = transform.parent.GetComponent<Camera>();

        if(playCam == null)
            playCam = Camera.main;

        // Maps the enemy's world position to the screen through the game camera and back into the
        // UI camera's world space, so the label sits over the enemy.
        Vector3 _tempVec3 = UICam.ViewportToWorldPoint(playCam.WorldToViewportPoint(Vec3_enemyPos));
        _tempVec3 = XY(_tempVec3);

        // Raised slightly so the number appears above the enemy.
        _item.transform.position = _tempVec3 + Y(0.4f);
        _item.GetComponent<ViewDamageCenter>().Order(f_damage);
    }

    public void SkillDamageView_Rest(GameObject GObj_item)
    {
        // Hands a finished damage label back to the pool for reuse.
        Pool_viewHitDamage.RestItem(GObj_item);
    }

    public bool BossHPBarState
    {
        set { is_bossHPBar = value; }
        get { return is_bossHPBar; }
    }

    public void BossHPBarCenter(Vector3 Vec3_pos)
    {
        // Moves the boss HP bar above the boss, using the same camera mapping as the damage
        // numbers and a higher offset.
        if (UICam == null)
            UICam = transform.parent.GetComponent<Camera>();

        if (playCam == null)
            playCam = Camera.main;

        Vector3 _tempVec3 = UICam.ViewportToWorldPoint(playCam.WorldToViewportPoint(Vec3_pos));
        _tempVec3 = XY(_tempVec3);

        UISlider_BossHPBar.transform.position = _tempVec3 + Y(0.8f);
    }

    public void BossHPBarCenter(bool is_state)
    {
        // Showing the bar resets it to full first, so a new boss does not start with the previous
        // boss's health.
        if (is_state)
            BossHPBarCenter(1);

        BossHPBarState = is_state;
        UISlider_BossHPBar.gameObject.SetActive(BossHPBarState);
    }

    public void BossHPBarCenter(float f_curHP)
    {
        // Sets the slider to the given value; showing the bar uses 1 as full.
        UISlider_BossHPBar.value = f_curHP;
    }
    #endregion

    #region [ SkillBook Damage Bonus ]
    float SkillDamage_FireBall()
    {
        // Fireball damage from the first base skill level. Levels 0 and 1 give 4, each level adds
        // more up to 180 at 25, and higher levels stay at 180.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.BaseSkill_1])
        {
            case 0:
            case 1:
                f_tempDamage = 4f;
                break;
            case 2:
                f_tempDamage = 7f;
                break;
            case 3:
                f_tempDamage = 10f;
                break;
            case 4:
                f_tempDamage = 14f;
                break;
            case 5:
                f_tempDamage = 18f;
                break;
            case 6:
                f_tempDamage = 22f;
                break;
            case 7:
                f_tempDamage = 26f;
                break;
            case 8:
                f_tempDamage = 30f;
                break;
            case 9:
                f_tempDamage = 35f;
                break;
            case 10:
                f_tempDamage = 40f;
                break;
            case 11:
                f_tempDamage = 45f;
                break;
            case 12:
                f_tempDamage = 50f;
                break;
            case 13:
                f_tempDamage = 55f;
                break;
            case 14:
                f_tempDamage = 60f;
                break;
            case 15:
                f_tempDamage = 72f;
                break;
            case 16:
                f_tempDamage = 80f;
                break;
            case 17:
                f_tempDamage = 87f;
                break;
            case 18:
                f_tempDamage = 95f;
                break;
            case 19:
                f_tempDamage = 105f;
                break;
            case 20:
                f_tempDamage = 115f;
                break;
            case 21:
                f_tempDamage = 125f;
                break;
            case 22:
                f_tempDamage = 137f;
                break;
            case 23:
                f_tempDamage = 150f;
                break;
            case 24:
                f_tempDamage = 165f;
                break;
            case 25:
            default:
                f_tempDamage = 180f;
                break;
        }
        return f_tempDamage;
    }

    float SkillDamage_FireInferno()
    {
        // Inferno damage from the second base skill level, from 2.5 up to 50 at level 20 and
        // beyond.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.BaseSkill_2])
        {
            case 0:
            case 1:
                f_tempDamage = 2.5f;
                break;
            case 2:
                f_tempDamage = 3.5f;
                break;
            case 3:
                f_tempDamage = 5f;
                break;
            case 4:
                f_tempDamage = 7f;
                break;
            case 5:
                f_tempDamage = 9f;
                break;
            case 6:
                f_tempDamage = 12f;
                break;
            case 7:
                f_tempDamage = 15f;
                break;
            case 8:
                f_tempDamage = 18f;
                break;
            case 9:
                f_tempDamage = 20f;
                break;
            case 10:
                f_tempDamage = 22f;
                break;
            case 11:
                f_tempDamage = 24f;
                break;
            case 12:
                f_tempDamage = 26f;
                break;
            case 13:
                f_tempDamage = 28f;
                break;
            case 14:
                f_tempDamage = 30f;
                break;
            case 15:
                f_tempDamage = 33f;
                break;
            case 16:
                f_tempDamage = 35f;
                break;
            case 17:
                f_tempDamage = 37f;
                break;
            case 18:
                f_tempDamage = 40f;
                break;
            case 19:
                f_tempDamage = 45f;
                break;
            case 20:
                f_tempDamage = 50f;
                break;
            default:
                f_tempDamage = 50f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_FireWall()
    {
        // Fire wall damage from skill 1's level, from 10 up to 150 at level 7 and above.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.Skill_1])
        {
            case 0:
            case 1:
                f_tempDamage = 10f;
                break;
            case 2:
                f_tempDamage = 25f;
                break;
            case 3:
                f_tempDamage = 45f;
                break;
            case 4:
                f_tempDamage = 70f;
                break;
            case 5:
                f_tempDamage = 100f;
                break;
            case 6:
                f_tempDamage = 130f;
                break;
            case 7:
            default:
                f_tempDamage = 150f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_FireRingOfFire()
    {
        // Ring of fire damage from skill 2's level. The default label shares the level 5 branch,
        // so any level from 5 up gives 120.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.Skill_2])
        {
            case 0:
            case 1:
                f_tempDamage = 25f;
                break;
            case 2:
                f_tempDamage = 40f;
                break;
            case 3:
                f_tempDamage = 60f;
                break;
            case 4:
                f_tempDamage = 90f;
                break;
            default:
            case 5:
                f_tempDamage = 120f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_FireMeteor()
    {
        // Meteor damage from skill 3's level: 100 per level up to 500 at level 5 and beyond.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.Skill_3])
        {
            case 0:
            case 1:
                f_tempDamage = 100f;
                break;
            case 2:
                f_tempDamage = 200f;
                break;
            case 3:
                f_tempDamage = 300f;
                break;
            case 4:
                f_tempDamage = 400f;
                break;
            default:
            case 5:
                f_tempDamage = 500f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_IceBall()
    {
        // Ice ball table. The result is halved before it is returned, so level 4 gives 8 × 0.5 = 4
        // and level 20 gives 35.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.BaseSkill_1])
        {
            case 0:
            case 1:
                f_tempDamage = 2f;
                break;
            case 2:
                f_tempDamage = 4f;
                break;
            case 3:
                f_tempDamage = 6f;
                break;
            case 4:
                f_tempDamage = 8f;
                break;
            case 5:
                f_tempDamage = 10f;
                break;
            case 6:
                f_tempDamage = 12f;
                break;
            case 7:
                f_tempDamage = 15f;
                break;
            case 8:
                f_tempDamage = 17f;
                break;
            case 9:
                f_tempDamage = 21f;
                break;
            case 10:
                f_tempDamage = 25f;
                break;
            case 11:
                f_tempDamage = 28f;
                break;
            case 12:
                f_tempDamage = 31f;
                break;
            case 13:
                f_tempDamage = 35f;
                break;
            case 14:
                f_tempDamage = 39f;
                break;
            case 15:
                f_tempDamage = 41f;
                break;
            case 16:
                f_tempDamage = 45f;
                break;
            case 17:
                f_tempDamage = 50f;
                break;
            case 18:
                f_tempDamage = 55f;
                break;
            case 19:
                f_tempDamage = 60f;
                break;
            case 20:
                f_tempDamage = 70f;
                break;
            default:
                f_tempDamage = 70f;
                break;
        }

        return f_tempDamage * 0.5f;
    }

    float SkillDamage_IceFrost()
    {
        // Frost uses the same values as inferno, from the second base skill level.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.BaseSkill_2])
        {
            case 0:
            case 1:
                f_tempDamage = 2.5f;
                break;
            case 2:
                f_tempDamage = 3.5f;
                break;
            case 3:
                f_tempDamage = 5f;
                break;
            case 4:
                f_tempDamage = 7f;
                break;
            case 5:
                f_tempDamage = 9f;
                break;
            case 6:
                f_tempDamage = 12f;
                break;
            case 7:
                f_tempDamage = 15f;
                break;
            case 8:
                f_tempDamage = 18f;
                break;
            case 9:
                f_tempDamage = 20f;
                break;
            case 10:
                f_tempDamage = 22f;
                break;
            case 11:
                f_tempDamage = 24f;
                break;
            case 12:
                f_tempDamage = 26f;
                break;
            case 13:
                f_tempDamage = 28f;
                break;
            case 14:
                f_tempDamage = 30f;
                break;
            case 15:
                f_tempDamage = 33f;
                break;
            case 16:
                f_tempDamage = 35f;
                break;
            case 17:
                f_tempDamage = 37f;
                break;
            case 18:
                f_tempDamage = 40f;
                break;
            case 19:
                f_tempDamage = 45f;
                break;
            case 20:
                f_tempDamage = 50f;
                break;
            default:
                f_tempDamage = 50f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_IceFreezing()
    {
        // Freezing damage from skill 1's level: 8 at levels 0 and 1, plus 4 per level up to 32.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.Skill_1])
        {
            case 0:
            case 1:
                f_tempDamage = 8f;
                break;
            case 2:
                f_tempDamage = 12f;
                break;
            case 3:
                f_tempDamage = 16f;
                break;
            case 4:
                f_tempDamage = 20f;
                break;
            case 5:
                f_tempDamage = 24f;
                break;
            case 6:
                f_tempDamage = 28f;
                break;
            case 7:
            default:
                f_tempDamage = 32f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_IceBlast()
    {
        // Ice blast damage from skill 2's level, up to 85 from level 5.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.Skill_2])
        {
            case 0:
            case 1:
                f_tempDamage = 22f;
                break;
            case 2:
                f_tempDamage = 37f;
                break;
            case 3:
                f_tempDamage = 55f;
                break;
            case 4:
                f_tempDamage = 75f;
                break;
            default:
            case 5:
                f_tempDamage = 85f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_IceBlizzard()
    {
        // Blizzard damage from skill 3's level, the same 100-per-level steps as meteor.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.Skill_3])
        {
            case 0:
            case 1:
                f_tempDamage = 100f;
                break;
            case 2:
                f_tempDamage = 200f;
                break;
            case 3:
                f_tempDamage = 300f;
                break;
            case 4:
                f_tempDamage = 400f;
                break;
            default:
            case 5:
                f_tempDamage = 500f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_Lightning()
    {
        // Lightning damage from the first base skill level, using the same values as inferno and
        // frost.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.BaseSkill_1])
        {
            case 0:
            case 1:
                f_tempDamage = 2.5f;
                break;
            case 2:
                f_tempDamage = 3.5f;
                break;
            case 3:
                f_tempDamage = 5f;
                break;
            case 4:
                f_tempDamage = 7f;
                break;
            case 5:
                f_tempDamage = 9f;
                break;
            case 6:
                f_tempDamage = 12f;
                break;
            case 7:
                f_tempDamage = 15f;
                break;
            case 8:
                f_tempDamage = 18f;
                break;
            case 9:
                f_tempDamage = 20f;
                break;
            case 10:
                f_tempDamage = 22f;
                break;
            case 11:
                f_tempDamage = 24f;
                break;
            case 12:
                f_tempDamage = 26f;
                break;
            case 13:
                f_tempDamage = 28f;
                break;
            case 14:
                f_tempDamage = 30f;
                break;
            case 15:
                f_tempDamage = 33f;
                break;
            case 16:
                f_tempDamage = 35f;
                break;
            case 17:
                f_tempDamage = 37f;
                break;
            case 18:
                f_tempDamage = 40f;
                break;
            case 19:
                f_tempDamage = 45f;
                break;
            case 20:
                f_tempDamage = 50f;
                break;
            default:
                f_tempDamage = 50f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_LightningArrow()
    {
        // Lightning arrow damage from the second base skill level, from 1 up to 31 at level 20 and
        // beyond.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.BaseSkill_2])
        {
            case 0:
            case 1:
                f_tempDamage = 1f;
                break;
            case 2:
                f_tempDamage = 2;
                break;
            case 3:
                f_tempDamage = 3f;
                break;
            case 4:
                f_tempDamage = 3.5f;
                break;
            case 5:
                f_tempDamage = 4f;
                break;
            case 6:
                f_tempDamage = 5f;
                break;
            case 7:
                f_tempDamage = 6f;
                break;
            case 8:
                f_tempDamage = 7f;
                break;
            case 9:
                f_tempDamage = 8f;
                break;
            case 10:
                f_tempDamage = 9f;
                break;
            case 11:
                f_tempDamage = 10f;
                break;
            case 12:
                f_tempDamage = 11f;
                break;
            case 13:
                f_tempDamage = 12.5f;
                break;
            case 14:
                f_tempDamage = 14f;
                break;
            case 15:
                f_tempDamage = 16f;
                break;
            case 16:
                f_tempDamage = 18f;
                break;
            case 17:
                f_tempDamage = 21;
                break;
            case 18:
                f_tempDamage = 24f;
                break;
            case 19:
                f_tempDamage = 27f;
                break;
            case 20:
                f_tempDamage = 31f;
                break;
            default:
                f_tempDamage = 31f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_LightningConfuse()
    {
        // Confuse damage from skill 1's level, the same values as freezing.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.Skill_1])
        {
            case 0:
            case 1:
                f_tempDamage = 8f;
                break;
            case 2:
                f_tempDamage = 12f;
                break;
            case 3:
                f_tempDamage = 16f;
                break;
            case 4:
                f_tempDamage = 20f;
                break;
            case 5:
                f_tempDamage = 24f;
                break;
            case 6:
                f_tempDamage = 28f;
                break;
            case 7:
            default:
                f_tempDamage = 32f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_LightningNova()
    {
        // Nova damage from skill 2's level, from 35 up to 95 at level 5 and above.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.Skill_2])
        {
            case 0:
            case 1:
                f_tempDamage = 35f;
                break;
            case 2:
                f_tempDamage = 50f;
                break;
            case 3:
                f_tempDamage = 65f;
                break;
            case 4:
                f_tempDamage = 80f;
                break;
            default:
            case 5:
                f_tempDamage = 95f;
                break;
        }

        return f_tempDamage;
    }

    float SkillDamage_LightningThunderstorm()
    {
        // Thunderstorm damage from skill 3's level, the same steps as meteor and blizzard.
        float f_tempDamage = 0;
        switch (i_SkillLV[(int)UISkillType.Skill_3])
        {
            case 0:
            case 1:
                f_tempDamage = 100f;
                break;
            case 2:
                f_tempDamage = 200f;
                break;
            case 3:
                f_tempDamage = 300f;
                break;
            case 4:
                f_tempDamage = 400f;
                break;
            default:
            case 5:
                f_tempDamage = 500f;
                break;
        }

        return f_tempDamage;
    }
    #endregion
    #endregion

    #region [ ===== Monster_Manager ===== ]
    /// <summary>
    /// Enemy_HP&hit_DamageValue
    /// </summary>
    #region [ Enemy_HP&hit_DamageValue ]
    public float EnemyMPSHP(SpawnList _spawnType, EnemyClass _class)
    {
        // Returns 20 for every spawn type and class.
        return 20;
    }

    public float EnemyShieldHP(SpawnList _spawnType, EnemyClass _class)
    {
        // Easy : 15  , Nomal : 25, Hard : 35
        // Easy : 20  , Nomal : 30, Hard : 40
        float f_result = 1;
        // Shield HP exists only for the two shielder types. Any other type or class gets 1.
        switch (_spawnType)
        {
            case SpawnList.Enemy_Skull_Shielder:

                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_result = 15;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_result = 25;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_result = 35;
                        break;
                }

                break;
            case SpawnList.Enemy_Orc_Shielder:

                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_result = 20;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_result = 30;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_result = 40;
                        break;
                }
                break;
        }
        
        return f_result;
    }

    public int EnemyMaxHP(SpawnList _spawnType, EnemyClass _class)
    {
        // Enemy health by type and difficulty class. Types or classes not listed get 1.
        int i_result = 1;
        switch (_spawnType)
        {
            /*Wave.0 appear Monster*/
            case SpawnList.Enemy_Skull:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 4;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 12;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 24;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Archar:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 4;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 8;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 12;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Mage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 8;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 16;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 22;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Sword:
                // Easy : 30  , Nomal : 40, Hard : 50
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 30;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 40;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 50;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_MageStaff:
                // Easy : 30  , Nomal : 45, Hard : 60
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 30;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 45;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 60;
                        break;
                }
                break;  
            /*Wave.1 appear Monster*/
            case SpawnList.Enemy_Orc_TypeA:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 60;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 85;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 110;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_TypeA_Mace:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 120;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 180;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 250;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_TypeB:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 60;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 85;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 110;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_TypeB_Axe:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 150;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 200;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 290;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_Mage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 45;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 65;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 85;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_MageStaff:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 70;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 90;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 110;
                        break;
                }
                break;
            /*Wave.2 appear Monster*/
            // Easy : 33  , Nomal : 40, Hard : 55
            case SpawnList.Enemy_Zombie_TypeA:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 33;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 40;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 55;
                        break;
                }
                break;
            case SpawnList.Enemy_Zombie_TypeB:
                // Easy : 40  , Nomal : 52, Hard : 70
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 40;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 52;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 70;
                        break;
                }
                break;
            case SpawnList.Enemy_Zombie_TypeC:
                // Easy : 52  , Nomal : 70, Hard : 90
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 52;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 70;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 90;
                        break;
                }
                break;
            /*Wave.3 appear Monster*/
            // Easy : 22  , Nomal : 33, Hard : 44
            case SpawnList.Enemy_Skull_Poison:
            case SpawnList.Enemy_Mummy:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 22;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 33;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 44;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Bomb:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 4;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 7;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 10;
                        break;
                }
                break;
            /*Wave.4 appear BOSS*/
            case SpawnList.Enemy_BossKnight:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 750;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 1300;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 2000;
                        break;
                }
                break;
            case SpawnList.Enemy_BossSummoner:
                // 1300, 2000, 3000
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 1300;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 2000;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 3000;
                        break;
                }
                break;
            case SpawnList.Enemy_BossLast:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 1800;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 3000;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 4000;
                        break;
                }
                break;

            case SpawnList.Enemy_Skull_Archar_Ice:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 8;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 12;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 18;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Archar_Poison:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 6;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 10;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 15;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_IceMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 12;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 18;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 24;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_PoisonMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 10;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 16;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 22;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_IceMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 45;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 65;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 85;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_PoisonMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 45;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 65;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 85;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 40;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 50;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 60;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 50;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 75;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 100;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_SpearMage_Ice:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 48;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 70;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 90;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_SpearMage_Poison:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 40;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 50;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 60;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Shielder:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 35;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 50;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 65;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_Shielder:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 65;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 95;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 120;
                        break;
                }
                break;
            case SpawnList.Enemy_Minotaur_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_result = 90;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_result = 120;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_result = 150;
                        break;
                }
                // The minotaur's table value is scaled to a fifth: 90, 120 and 150 become 18, 24
                // and 30.
                i_result = Mathf.RoundToInt(i_result * 0.2f);
                break;
        }

        return i_result;
    }

    public void EnemyDamage(SpawnList _type, EnemyClass _class)
    {
        // Applies an enemy hit to the player. Dead players are ignored, a portal channel is
        // cancelled even when the player is invincible, and only then does invincibility stop the
        // hit.
        if (!is_play)
            return;

        PortalCancle();

        if (Invincible)
            return;

        // The hit reaction plays for every hit that gets past invincibility, even when the damage
        // below works out to 0.
        CS_player.HitAction();

        // Types with no entry or an empty case, such as the two staff mages and the summoner boss,
        // leave the damage at 0.
        float f_damage = 0;
        switch (_type)
        {
            /*Wave.0 appear Monster*/
            // Easy : 2  , Nomal : 4, Hard : 8
            case SpawnList.Enemy_Skull:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 2;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 4;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 8;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Archar:
                // Easy : 2  , Nomal : 4, Hard : 6
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 2;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 4;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 6;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Mage:
                // Easy : 4  , Nomal : 8, Hard : 12
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 4;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 8;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 12;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Sword:
                // Easy : 16  , Nomal : 28, Hard : 40
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 16;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 28;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 40;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_MageStaff:

                break;
            /*Wave.1 appear Monster*/
            // Easy : 25  , Nomal : 35, Hard : 55
            case SpawnList.Enemy_Orc_TypeA:
            case SpawnList.Enemy_Orc_TypeB:

                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 25;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 35;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 55;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_TypeA_Mace:
                // Easy : 35  , Nomal : 55, Hard : 70
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 35;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 55;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 70;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_TypeB_Axe:
                // Easy : 45  , Nomal : 65, Hard : 80
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 45;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 65;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 80;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_Mage:
                // Easy : 32  , Nomal : 47, Hard : 62
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 32;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 47;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 62;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_MageStaff:

                break;
             /*Wave.2 appear Monster*/
            // Easy : 12  , Nomal : 18, Hard : 24
            case SpawnList.Enemy_Zombie_TypeA:

                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 12;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 18;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 24;
                        break;
                }
                break;
            case SpawnList.Enemy_Zombie_TypeB:
                // Easy : 20  , Nomal : 25, Hard : 35
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 20;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 25;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 35;
                        break;
                }
                break;
            case SpawnList.Enemy_Zombie_TypeC:
                // Easy : 22  , Nomal : 35, Hard : 45
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 22;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 35;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 45;
                        break;
                }
                break;
            /*Wave.3 appear Monster*/
            case SpawnList.Enemy_Skull_Poison:
                // Easy : 11  , Nomal : 15, Hard : 20
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 11;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 15;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 20;
                        break;
                }
                break;
            case SpawnList.Enemy_Mummy:
                // Easy : 11  , Nomal : 18, Hard : 25
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 11;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 18;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 25;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Bomb:
                // Easy : 20  , Nomal : 25, Hard : 30
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 20;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 25;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 30;
                        break;
                }
                break;
            case SpawnList.Enemy_Trap_UpDown:
                // 33 , 33, 33
                f_damage = 33;
                break;
            case SpawnList.Enemy_PoisonTrap:
                //10,10,10
                f_damage = 10;
                break;
            /*Wave.4 appear BOSS*/
            case SpawnList.Enemy_BossKnight:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 20;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 25;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 30;
                        break;
                }
                break;
            // The last boss deals a flat 60 in every class.
            case SpawnList.Enemy_BossLast:
                f_damage = 60;
                break;

            case SpawnList.Enemy_Skull_Archar_Ice:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 6;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 10;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 15;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Archar_Poison:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 4;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 9;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 14;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_IceMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 6;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 10;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 15;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_PoisonMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 5;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 10;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 15;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_IceMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 34;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 44;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 55;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_PoisonMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 30;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 40;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 50;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 22;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 34;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 45;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 25;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 35;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 55;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_SpearMage_Ice:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 30;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 40;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 50;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_SpearMage_Poison:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 25;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 35;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 45;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Shielder:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 16;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 28;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 40;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_Shielder:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 25;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 35;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 55;
                        break;
                }
                break;
            case SpawnList.Enemy_Minotaur_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        f_damage = 50;
                        break;
                    case EnemyClass.EClass_Normal:
                        f_damage = 70;
                        break;
                    case EnemyClass.EClass_Hard:
                        f_damage = 90;
                        break;
                }
                // The minotaur's damage is scaled to a tenth: 50, 70 and 90 become 5, 7 and 9.
                f_damage = Mathf.RoundToInt(f_damage * 0.1f);
                break;
        }

        // Poison traps are reduced only by poison resistance, and every other source only by the
        // shield option. For example, 65 with a shield of 0.2 becomes 52.
        switch (_type)
        {
            case SpawnList.Enemy_PoisonTrap:
                if (f_ItemOption_PoisonResist != 0)
                {
                    f_damage -= f_damage * f_ItemOption_PoisonResist;
                }
                break;
            default:
                if (f_ItemOption_ShieldDamage != 0)
                {
                    f_damage -= f_damage * f_ItemOption_ShieldDamage;
                }
                break;

        }

        // A reduction of 1 or more would make the damage negative, which would heal; it is clamped
        // to 0 instead.
        if (f_damage < 0)
            f_damage = 0;
       
        // Set_UIUpdateType treats negative values as damage, so the amount is negated before it is
        // applied.
        f_damage *= -1;

        Hit_EnemyDamage(f_damage);
    }

    /// <summary>
    /// update_HP_Bar
    /// </summary>
    #region [ update_HP_Bar ]
    public bool Check_PoisonAttack
    {
        // True while a poisoning is ticking.
        get { return is_poisoning; }
    }

    public void EnemyPoisonTrapDamage(SpawnList _poisonType, EnemyClass _poisonEClass)
    {
        // A new trap hit while already poisoned first applies the rest of the old poison at once.
        // For example, at 2.2 seconds, 4 - 2.2 = 1.8 rounds to 2 immediate ticks.
        if (is_poisoning)
        {
            int _i_tempCount = Mathf.RoundToInt(f_poisonTrapTimeMax - f_poisonTrapTime);
            for (int i = 0; i < _i_tempCount; ++i)
            {
                EnemyDamage(PoisonHitType, PoisonHitEClass);
            }
        }

        // The new source replaces the old one only after the old one's remaining ticks have used
        // it.
        PoisonHitType = _poisonType;
        PoisonHitEClass = _poisonEClass;

        // The tick schedule restarts at 1 second, so a new poisoning again deals a full four
        // ticks.
        i_poisonTrapCount = 1;
        // A time of 0 means no ticking coroutine is running, so one is started. Otherwise the
        // running coroutine is reset by zeroing its timer.
        if (f_poisonTrapTime == 0)
        {
            is_poisoning = true;
            StartCoroutine(EnemyPoisonTrap_SecDamage());
        }
        else
        {
            f_poisonTrapTime = 0;
        }

        // The player turns green while poisoned; the coroutine restores the colour at the end.
        CS_player.Color_Change(Color.green);
    }

    /// <summary>
    /// Applies one poison hit at each whole second, so four hits over the four seconds, then ends.
    /// It also stops when the character dies.
    /// </summary>
    IEnumerator EnemyPoisonTrap_SecDamage()
    {
        while (is_poisoning)
        {
            f_poisonTrapTime += Time.deltaTime;
            // Ticks fall at 1, 2, 3 and 4 seconds. The fourth lands on the same frame the time
            // limit is reached, before the loop exits.
            if (f_poisonTrapTime >= i_poisonTrapCount)
            {
                i_poisonTrapCount++;
                EnemyDamage(PoisonHitType, PoisonHitEClass);
            }

            if (f_poisonTrapTime >= f_poisonTrapTimeMax || !is_play)
                break;

            yield return null;
        }

        // Clears the poison state, so the next trap hit starts a fresh coroutine.
        is_poisoning = false;
        f_poisonTrapTime = 0;
        // Returns to white, or to blue if the player is still slowed by ice.
        if (!CS_player.Check_IceAttackSlow)
            CS_player.Color_Change(Color.white);
        else
            CS_player.Color_Change(Color.blue);
    }
    #endregion
    #endregion
    #endregion

    #region [ For_Enemies ]
    /// <summary>
    /// For_Enemy_Remove
    /// </summary>
    #region [ Reward_EXP ]
    public void EnemyExp(SpawnList _type, EnemyClass _class)
    {
        // Experience for a kill by type and difficulty, passed straight to
        // Set_CharExp_Accumulation, which applies the experience bonus and any level-ups. Types
        // with no value, including the bosses and the bomb skull, give 1.
        int i_expValue = 1;
        switch (_type)
        {
            /*Wave.0 appear Monster*/
            case SpawnList.Enemy_Skull:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 22;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 33;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 40;
                }
                break;
            case SpawnList.Enemy_Skull_Archar:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 22;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 33;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 40;
                }
                break;
            case SpawnList.Enemy_Skull_Mage:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 33;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 44;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 55;
                }
                break;
            case SpawnList.Enemy_Skull_Sword:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 100;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 130;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 160;
                }
                break;
            case SpawnList.Enemy_Skull_MageStaff:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 50;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 70;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 90;
                }
                break;
            /*Wave.1 appear Monster*/
            case SpawnList.Enemy_Orc_TypeA:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 130;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 160;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 200;
                }
                break;
            case SpawnList.Enemy_Orc_TypeA_Mace:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 200;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 250;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 300;
                }
                break;
            case SpawnList.Enemy_Orc_TypeB:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 130;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 160;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 200;
                }
                break;
            case SpawnList.Enemy_Orc_TypeB_Axe:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 240;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 300;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 400;
                }
                break;
            case SpawnList.Enemy_Orc_Mage:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 160;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 200;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 350;
                }
                break;
            case SpawnList.Enemy_Orc_MageStaff:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 200;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 280;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 360;
                }
                break;
            /*Wave.2 appear Monster*/
            // Easy : 55  , Nomal : 70, Hard : 85
            case SpawnList.Enemy_Zombie_TypeA:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 55;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 70;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 85;
                }
                break;
            case SpawnList.Enemy_Zombie_TypeB:
                // Easy : 70  , Nomal : 88, Hard : 110
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 70;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 88;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 110;
                }
                break;
            case SpawnList.Enemy_Zombie_TypeC:
                // Easy : 120  , Nomal : 135, Hard : 155
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 120;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 135;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 155;
                }
                break;
            /*Wave.3 appear Monster*/
            // Easy : 55  , Nomal : 70, Hard : 85
            case SpawnList.Enemy_Skull_Poison:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 55;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 70;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 85;
                }
                break;
            case SpawnList.Enemy_Mummy:
                // Easy : 33  , Nomal : 44, Hard : 55
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_expValue = 33;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_expValue = 44;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_expValue = 55;
                }
                break;
            case SpawnList.Enemy_Skull_Bomb:
                break;
            /*Wave.4 appear BOSS*/
            case SpawnList.Enemy_BossKnight:
                break;
            case SpawnList.Enemy_BossSummoner:
                break;

            case SpawnList.Enemy_Skull_Archar_Ice:
                // Easy : 33  , Nomal : 40, Hard : 50
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 33;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 40;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 50;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Archar_Poison:
                // Easy : 33  , Nomal : 40, Hard : 50
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 33;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 40;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 50;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_IceMage:
                // Easy : 38  , Nomal : 48, Hard : 60
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 38;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 48;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 60;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_PoisonMage:
                // Easy : 38  , Nomal : 48, Hard : 60
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 38;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 48;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 60;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_IceMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 180;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 220;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 370;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_PoisonMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 200;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 240;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 400;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 130;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 160;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 210;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 150;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 190;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 230;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_SpearMage_Ice:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 160;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 200;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 240;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_SpearMage_Poison:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 170;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 210;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 250;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Shielder:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 120;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 150;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 180;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_Shielder:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 150;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 200;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 250;
                        break;
                }
                break;
            case SpawnList.Enemy_Minotaur_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_expValue = 260;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_expValue = 330;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_expValue = 440;
                        break;
                }
                // The minotaur's experience is scaled to a fifth: 260, 330 and 440 become 52, 66
                // and 88.
                i_expValue = Mathf.RoundToInt(i_expValue * 0.2f);
                break;
        }

        Set_CharExp_Accumulation(i_expValue);
    }
    #endregion

    #region [ Reward_Gold ]
    public int EnemyGold(SpawnList _type, EnemyClass _class)
    {
        // Gold for a kill by type and difficulty. Types with no value, such as the staff orc mage,
        // give 1. The result is returned for the caller to use.
        int i_GoldValue = 1;

        switch (_type)
        {
            /*Wave.0 appear Monster*/
            case SpawnList.Enemy_Skull:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 4;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 8;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 12;
                }
                break;
            case SpawnList.Enemy_Skull_Archar:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 4;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 6;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 8;
                }
                break;
            case SpawnList.Enemy_Skull_Mage:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 8;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 10;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 12;
                }
                break;
            case SpawnList.Enemy_Skull_Sword:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 30;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 40;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 50;
                }
                break;
            case SpawnList.Enemy_Skull_MageStaff:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 30;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 40;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 50;
                }
                break;
            /*Wave.1 appear Monster*/
            case SpawnList.Enemy_Orc_TypeA:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 40;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 60;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 80;
                }
                break;
            case SpawnList.Enemy_Orc_TypeA_Mace:
                // Easy : 60  , Nomal : 80, Hard : 100
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 60;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 80;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 100;
                }
                break;
            case SpawnList.Enemy_Orc_TypeB:
                // Easy : 40  , Nomal : 60, Hard : 100
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 40;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 60;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 100;
                }
                break;
            case SpawnList.Enemy_Orc_TypeB_Axe:
                // Easy : 80  , Nomal : 120, Hard : 180
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 80;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 120;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 180;
                }
                break;
            case SpawnList.Enemy_Orc_Mage:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 70;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 85;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 100;
                }
                break;
            case SpawnList.Enemy_Orc_MageStaff:
                break;
            /*Wave.2 appear Monster*/
            case SpawnList.Enemy_Zombie_TypeA:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 24;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 32;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 48;
                }
                break;
            case SpawnList.Enemy_Zombie_TypeB:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 32;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 48;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 60;
                }
                break;
            case SpawnList.Enemy_Zombie_TypeC:
                // Easy : 50  , Nomal : 65, Hard : 80
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 50;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 65;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 80;
                }
                break;
            /*Wave.3 appear Monster*/
            // Easy : 25  , Nomal : 35, Hard : 45
            case SpawnList.Enemy_Skull_Poison:
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 25;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 35;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 45;
                }
                break;
            case SpawnList.Enemy_Mummy:
                // Easy : 22  , Nomal : 35, Hard : 50
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 22;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 35;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 50;
                }
                break;
            case SpawnList.Enemy_Skull_Bomb:
                // Easy : 15  , Nomal : 25, Hard : 30
                if (_class == EnemyClass.EClass_Easy)
                {
                    i_GoldValue = 15;
                }
                else if (_class == EnemyClass.EClass_Normal)
                {
                    i_GoldValue = 25;
                }
                else if (_class == EnemyClass.EClass_Hard)
                {
                    i_GoldValue = 30;
                }
                break;
            case SpawnList.Enemy_Trap_UpDown:
                i_GoldValue = 33;
                break;
            case SpawnList.Enemy_PoisonTrap:
                i_GoldValue = 10;
                break;
            /*Wave.4 appear BOSS*/
            case SpawnList.Enemy_BossKnight:
                // Boss and trap rewards are fixed amounts whatever the class.
                i_GoldValue = 2000;
                break;
            case SpawnList.Enemy_BossSummoner:
                i_GoldValue = 5000;
                break;
            case SpawnList.Enemy_BossLast:
                i_GoldValue = 15000;
                break;

            case SpawnList.Enemy_Skull_Archar_Ice:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 8;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 12;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 18;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Archar_Poison:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 6;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 10;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 15;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_IceMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 12;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 18;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 24;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_PoisonMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 10;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 16;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 22;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_IceMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 50;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 70;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 90;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_PoisonMage:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 50;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 70;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 90;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 40;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 50;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 60;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 50;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 80;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 100;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_SpearMage_Ice:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 60;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 90;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 120;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_SpearMage_Poison:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 70;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 100;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 150;
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_Shielder:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 45;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 55;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 70;
                        break;
                }
                break;
            case SpawnList.Enemy_Orc_Shielder:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 65;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 95;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 120;
                        break;
                }
                break;
            case SpawnList.Enemy_Minotaur_Spear:
                switch (_class)
                {
                    case EnemyClass.EClass_Easy:
                        i_GoldValue = 90;
                        break;
                    case EnemyClass.EClass_Normal:
                        i_GoldValue = 120;
                        break;
                    case EnemyClass.EClass_Hard:
                        i_GoldValue = 150;
                        break;
                }
                // The minotaur's gold is scaled to a fifth, so 90 becomes 18.
                i_GoldValue = Mathf.RoundToInt(i_GoldValue * 0.2f);
                break;
        }

        // Gold double applies only when the saved flag is exactly 1, doubling 18 to 36, for
        // example.
        if (CharAbillity_GoldDouble == 1)
            i_GoldValue *= 2;

        return i_GoldValue;
    }
    #endregion
    #endregion

    #region [ ===== Options ===== ]
    /// <summary>
    /// Ability_Option
    /// </summary>
    #region [ ====== Ability_Option ======= ]

    #region [ recoverMP ]
    public void ItemOption_RecoverMp(ItemType _type, float f_value)
    {
        // Adds MP regeneration from an item as a multiple of the base rate. For example, a ring
        // value of 0.5 adds 0.026 × 0.5 = 0.013 per frame. Any other item type instead recomputes
        // the focus passive.
        switch (_type)
        {
            case ItemType.Item_RING:
                f_ItemOption_RecoverMp_Ring = f_baseRecoverMp * f_value;
                f_naturalHealing[(int)UIUpdateType.MP] += f_ItemOption_RecoverMp_Ring;
                break;
            case ItemType.Item_STAFF:
                f_ItemOption_RecoverMp_Staff = f_baseRecoverMp * f_value;
                f_naturalHealing[(int)UIUpdateType.MP] += f_ItemOption_RecoverMp_Staff;
                break;
            case ItemType.Item_AMULET:
                f_ItemOption_RecoverMp_Amulet = f_baseRecoverMp * f_value;
                f_naturalHealing[(int)UIUpdateType.MP] += f_ItemOption_RecoverMp_Amulet;
                break;

            default:
                PassiveSkillOption_RecoverMp();
                break;
        }
    }
    #endregion

    /// <summary>
    /// Adds buff MP regeneration as a multiple of the base rate on top of whatever is already in
    /// f_naturalHealing.
    /// </summary>
    public void BuffOption_RecoverMp(float f_value)
    {
        f_BuffOption_RecoverMp = f_baseRecoverMp * f_value;
        f_naturalHealing[(int)UIUpdateType.MP] += f_BuffOption_RecoverMp;
    }

    void PassiveSkillOption_RecoverMp()
    {
        // Takes out the previous focus bonus before the new one goes in, so repeated calls replace
        // it instead of adding up.
        if (f_PassiveOption_RecoverMp != 0)
        {
            f_naturalHealing[(int)UIUpdateType.MP] -= f_PassiveOption_RecoverMp;
        }

        f_PassiveOption_RecoverMp = Passive_RecoverMP();

        f_naturalHealing[(int)UIUpdateType.MP] += f_PassiveOption_RecoverMp;
    }

    float Passive_RecoverMP()
    {
        float f_recoverMp = 0;

        // MP regeneration from the focus passive level. Levels 0 and 1 both give 0.023, so it
        // applies even before the passive is learned, and level 10 and above give 0.199.
        switch (Require_SkillUpgradeList(UISkillType.Passive_focus))
        {
            case 0:
            case 1:
                f_recoverMp = 0.023f;
                break;
            case 2:
                f_recoverMp = 0.033f;
                break;
            case 3:
                f_recoverMp = 0.045f;
                break;
            case 4:
                f_recoverMp = 0.06f;
                break;
            case 5:
                f_recoverMp = 0.08f;
                break;
            case 6:
                f_recoverMp = 0.095f;
                break;
            case 7:
                f_recoverMp = 0.11f;
                break;
            case 8:
                f_recoverMp = 0.13f;
                break;
            case 9:
                f_recoverMp = 0.15f;
                break;
            default:
                f_recoverMp = 0.199f;
                break;
        }
        return f_recoverMp;
    }

    #region [ recoverHP ]
    public void ItemOption_RecoverHp(ItemType _type, float f_value)
    {
        // Adds HP regeneration from an item as a multiple of the base HP rate, for example 0.005 ×
        // 2 = 0.01 per frame for a value of 2. Other item types change nothing.
        switch (_type)
        {
            case ItemType.Item_RING:
                f_ItemOption_RecoverHp_Ring = f_baseRecoverHp * f_value;
                f_naturalHealing[(int)UIUpdateType.HP] += f_ItemOption_RecoverHp_Ring;
                break;
            case ItemType.Item_STAFF:
                f_ItemOption_RecoverHp_Staff = f_baseRecoverHp * f_value;
                f_naturalHealing[(int)UIUpdateType.HP] += f_ItemOption_RecoverHp_Staff;
                break;
            case ItemType.Item_AMULET:
                f_ItemOption_RecoverHp_Amulet = f_baseRecoverHp * f_value;
                f_naturalHealing[(int)UIUpdateType.HP] += f_ItemOption_RecoverHp_Amulet;
                break;
        }
    }
    #endregion

    /// <summary>
    /// Adds buff HP regeneration as a multiple of the base HP rate.
    /// </summary>
    public void BuffOption_RecoverHp(float f_value)
    {
        f_BuffOption_RecoverHp = f_baseRecoverHp * f_value;
        f_naturalHealing[(int)UIUpdateType.HP] += f_BuffOption_RecoverHp;
    }

    #region [ AddDamage ]
    /// <summary>
    /// Flat damage added to every skill by Get_SkillLVDamage. Calls add up, so removing an item
    /// means passing a negative value.
    /// </summary>
    public void ItemOption_AddDamage(float f_addValue)
    {
        f_ItemOption_AddDamage += f_addValue;
    }
    #endregion

    #region [ AddEXP ]
    /// <summary>
    /// Experience bonus as a fraction of each gain. Calls add up.
    /// </summary>
    public void ItemOption_AddEXP(float f_addValue)
    {
        f_ItemOption_AddEXP += f_addValue;
    }

    #endregion

    #region [ AddGold ]
    /// <summary>
    /// Gold bonus as a fraction of each pickup. Calls add up.
    /// </summary>
    public void ItemOption_AddGold(float f_addValue)
    {
        f_ItemOption_AddGold += f_addValue;
    }
    #endregion

    public void NoThingAction_Effect(bool is_value)
    {
        // True adds one more base rate to HP and MP regeneration and false takes it away, so calls
        // must alternate or the rates drift.
        if (is_value)
        {
            f_naturalHealing[(int)UIUpdateType.HP] += f_baseRecoverHp;
            f_naturalHealing[(int)UIUpdateType.MP] += f_baseRecoverMp;
        }
        else
        {
            f_naturalHealing[(int)UIUpdateType.HP] -= f_baseRecoverHp;
            f_naturalHealing[(int)UIUpdateType.MP] -= f_baseRecoverMp;
        }
    }

    #region [ Rush ]
    /// <summary>
    /// The item part of move speed adds up over calls, and the sum with the passive part is sent to
    /// the player each time.
    /// </summary>
    public void ItemOption_Rush(float f_addValue)
    {
        f_ItemOption_Rush += f_addValue;
        CS_player.Set_MoveSpeed(f_SkillOption_Rush + f_ItemOption_Rush);
    }

    /// <summary>
    /// The passive part of move speed replaces its old value before the sum is sent.
    /// </summary>
    public void SkillOption_Rush(float f_Value)
    {
        f_SkillOption_Rush = f_Value;
        CS_player.Set_MoveSpeed(f_SkillOption_Rush + f_ItemOption_Rush);
    }
    #endregion

    #region [ FastCast ]
    /// <summary>
    /// Cast speed from items adds up over calls and the total is sent to the player.
    /// </summary>
    public void ItemSkillOption_Fastcast(float f_addValue)
    {
        f_ItemOption_FastCast += f_addValue;
        CS_player.Set_FastCast(f_ItemOption_FastCast);
    }
    #endregion

    #region [ ShieldDamage ]
    /// <summary>
    /// Fraction of enemy damage removed by EnemyDamage for non-poison hits. Calls add up.
    /// </summary>
    public void ItemOption_ShieldDamage(float f_addValue)
    {
        f_ItemOption_ShieldDamage += f_addValue;
    }
    #endregion

    #region [ Hit_EnemyDamageCall ]
    /// <summary>
    /// Expects a negative value for damage, as EnemyDamage passes.
    /// </summary>
    public void Hit_EnemyDamage(float f_damage)
    {
        Set_UIUpdateType(UIUpdateType.HP, f_damage);
    }
    #endregion

    #region [ HPMPUP ]
    /// <summary>
    /// Adds life-up or mana-up item levels and rebuilds that bar's size and cap, which also refills
    /// it.
    /// </summary>
    public void ItemSkillOption_HP_MP_Controll(UIUpdateType _type, int i_lv)
    {
        if (_type == UIUpdateType.HP)
        {
            i_ItemOption_LifeUp += i_lv;
            Setting_HPMPBar(_type, 0, 2);
        }
        else
        {
            i_ItemOption_ManaUp += i_lv;
            Setting_HPMPBar(_type, 1, 3);
        }
    }

    /// <summary>
    /// Rebuilds one bar from its level, the item level plus the matching passive. The level sets
    /// the bar's position, width and cap, and the bar is then refilled.
    /// </summary>
    void Setting_HPMPBar(UIUpdateType _type, int i_posType, int i_sizeType)
    {
        int _i_lv = 0;
        // HP uses a side of -1, so its bar sits at the mirrored x position on the other side from
        // MP.
        int _i_side = 1;
        float _f_max = 25;
        if (_type == UIUpdateType.HP)
        {
            _i_side = -1;
            _i_lv = i_ItemOption_LifeUp + Require_SkillUpgradeList(UISkillType.Passive_healthup);
        }
        else
        {
            _i_lv = i_ItemOption_ManaUp + Require_SkillUpgradeList(UISkillType.Passive_manaup);
        }

        // Trace: item level 1 plus passive level 2 gives 3, so the HP bar moves to x = -258 with a
        // width scale of 0.39. Levels from 6 up share the widest layout.
        switch (_i_lv)
        {
            case 0:
                Trans_HpMpLVManager[i_posType].localPosition = new Vector3(158f * _i_side, 480f, 0);
                Trans_HpMpLVManager[i_sizeType].localScale = new Vector3(0.25f, 1f, 1f);
                break;
            case 1:
                Trans_HpMpLVManager[i_posType].localPosition = new Vector3(208f * _i_side, 480f, 0);
                Trans_HpMpLVManager[i_sizeType].localScale = new Vector3(0.32f, 1f, 1f);
                break;
            case 2:
            case 3:
                Trans_HpMpLVManager[i_posType].localPosition = new Vector3(258f * _i_side, 480f, 0);
                Trans_HpMpLVManager[i_sizeType].localScale = new Vector3(0.39f, 1f, 1f);
                break;
            case 4:
            case 5:
                Trans_HpMpLVManager[i_posType].localPosition = new Vector3(308f * _i_side, 480f, 0);
                Trans_HpMpLVManager[i_sizeType].localScale = new Vector3(0.46f, 1f, 1f);
                break;
            case 6:
            case 7:
            default:
                Trans_HpMpLVManager[i_posType].localPosition = new Vector3(358f * _i_side, 480f, 0);
                Trans_HpMpLVManager[i_sizeType].localScale = new Vector3(0.52f, 1f, 1f);
                break;
        }

        // Cap table. At level 3, for example, HP is 175 and MP 350, and any level from 10 up gives
        // 1200 HP and 2000 MP.
        switch (_i_lv)
        {
            case 0:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 25;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 50;
                }
                break;
            case 1:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 50;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 110;
                }
                break;
            case 2:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 100;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 200;
                }
                break;
            case 3:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 175;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 350;
                }
                break;
            case 4:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 275;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 550;
                }
                break;
            case 5:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 375;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 750;
                }
                break;
            case 6:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 475;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 950;
                }
                break;
            case 7:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 575;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 1150;
                }
                break;
            case 8:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 700;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 1400;
                }
                break;
            case 9:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 900;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 1700;
                }
                break;
            default:
                if (_type == UIUpdateType.HP)
                {
                    _f_max = 1200;
                }
                else if (_type == UIUpdateType.MP)
                {
                    _f_max = 2000;
                }
                break;
        }
        f_energyMax[(int)_type] = _f_max;

        // Adding the whole new cap fills the bar, so every level change also refills it. While
        // is_play is false this refill and bar update are skipped, though the cap still changes.
        Set_UIUpdateType(_type, f_energyMax[(int)_type]);
    }
    #endregion

    #region [ PoisonResist ]
    /// <summary>
    /// Fraction of poison trap damage removed in EnemyDamage. Calls add up.
    /// </summary>
    public void ItemSkillOption_ResistPoison(float f_addValue)
    {
        f_ItemOption_PoisonResist += f_addValue;
    }
    #endregion

    #region [ Battlemage ]
    /// <summary>
    /// Unlike the other options, battle mage is replaced, not added; the latest value is what the
    /// mana costs use.
    /// </summary>
    public void ItemSkillOption_Battlemage(float f_addValue)
    {
        f_ItemOption_BattleMage = f_addValue;
    }
    #endregion
    #endregion
    #endregion


    /// <summary>
    /// SubMission_LockedRoom
    /// </summary>
    #region [ SubMission_LockedRoom ]
    public void SubMission_LockedRoom(int i_missionCount, Transform Trans_room)
    {
        // Starts a locked-room mission needing the given number of kills. A start while one is
        // running is ignored.
        if (is_playing_LockedRoom)
            return;

        // The room must carry an Enemy_SpawnArea, since that component is what gets unlocked.
        CS_lockedRoom = Trans_room.GetComponent<Enemy_SpawnArea>();

        is_playing_LockedRoom = true;
        i_lockedRoomCount = i_missionCount;
    }

    public void SubMission_LockedRoom()
    {
        if (!is_playing_LockedRoom)
            return;

        // Each call counts one kill. For example, a count of 3 unlocks on the third call. Calls
        // made when no room is active are ignored.
        i_lockedRoomCount--;

        // At 0 the room is unlocked by passing the now-false running flag.
        if (i_lockedRoomCount <= 0)
        {
            i_lockedRoomCount = 0;
            is_playing_LockedRoom = false;

            CS_lockedRoom.Locked_Room(is_playing_LockedRoom);
        }
    }
    #endregion

    /// <summary>
    /// Char_State_Window
    /// </summary>
    #region [ Char_State_Window ]
    public void CharStateWindowView(GameObject GObj_return)
    {
        // Fills the character state window. The active base skill is chosen by element, with
        // fireball as the default when nothing matches.
        SkillName _skillName = SkillName.FireBall;
        switch (CS_player.SelectCharSkill)
        {
            case UISkillType.Skill_Fire:
                switch (CS_player.CharUseAttackSkill)
                {
                    case UISkillType.BaseSkill_1:
                        _skillName = SkillName.FireBall;
                        break;
                    case UISkillType.BaseSkill_2:
                        _skillName = SkillName.FireInferno;
                        break;
                }
                break;
            case UISkillType.Skill_Ice:
                switch (CS_player.CharUseAttackSkill)
                {
                    case UISkillType.BaseSkill_1:
                        _skillName = SkillName.IceBall;
                        break;
                    case UISkillType.BaseSkill_2:
                        _skillName = SkillName.IceFrost;
                        break;
                }
                break;
            case UISkillType.Skill_Lighting:
                switch (CS_player.CharUseAttackSkill)
                {
                    case UISkillType.BaseSkill_1:
                        _skillName = SkillName.Lightning;
                        break;
                    case UISkillType.BaseSkill_2:
                        _skillName = SkillName.LightningArrow;
                        break;
                }
                break;
        }

        // Skill damage is shown times 10. The threshold is read at the current level, which is
        // valid up to level 40.
        GObj_return.GetComponent<Char_StatesView>().StateWindow_Setting(CS_player.SelectCharSkill, CharAbility_LV, CharEnergy_EXP, f_charLVExpMaxs[CharAbility_LV], CharEnergy_HP,
                                                                               CharEnergy_MP, CharAbility_Gold, CharAbillity_Jewel,  Get_SkillLVDamage(_skillName) * 10f, f_naturalHealing[(int)UIUpdateType.HP],
                                                                               f_naturalHealing[(int)UIUpdateType.MP], f_ItemOption_PoisonResist, DeathCount);
    }
    #endregion

    #region [ Item_SkillPoint_New_Setting ]
    /// <summary>
    /// Setting true starts the item-button blink once; setting false ends it on the coroutine's
    /// next check.
    /// </summary>
    public bool IS_NewItemEffect
    {
        get { return is_newItem; }
        set
        {
            // A blink already running is not started twice; two would toggle the sprite back together.
            bool is_start = value && !is_newItem;
            is_newItem = value;
            if (is_start)
            {
                StartCoroutine(NewItemEffectAnimation());
            }
        }
    }

    IEnumerator NewItemEffectAnimation()
    {
        // Swaps the item button between its off and on sprites every second of scaled time while
        // the flag holds, and leaves it on the off sprite when the flag is cleared.
        float _f_time = 0;
        while (is_newItem)
        {
            _f_time += Time.deltaTime;
            yield return null;

            if (_f_time >= 1f)
            {
                _f_time = 0;
                if (UIBtn_item_skill[0].spriteName == Str_ItemEffectName[0])
                {
                    UIBtn_item_skill[0].spriteName = Str_ItemEffectName[1];
                }
                else
                {
                    UIBtn_item_skill[0].spriteName = Str_ItemEffectName[0];
                }
            }
        }

        UIBtn_item_skill[0].spriteName = Str_ItemEffectName[0];
    }

    /// <summary>
    /// Setting true starts the skill-button blink once; setting false ends it, as does
    /// CharSkillPoint reaching 0.
    /// </summary>
    public bool IS_NewSkillPointEffect
    {
        get { return is_newSkillPoint; }
        set
        {
            // A blink already running is not started twice; two would toggle the sprite back together.
            bool is_start = value && !is_newSkillPoint;
            is_newSkillPoint = value;
            if (is_start)
            {
                StartCoroutine(NewSkillPointEffectAnimation());
            }
        }
    }

    IEnumerator NewSkillPointEffectAnimation()
    {
        // Swaps the skill button sprite every second while points are waiting, and restores the
        // off sprite when the flag is cleared.
        float _f_time = 0;
        while (is_newSkillPoint)
        {
            _f_time += Time.deltaTime;
            yield return null;

            if (_f_time >= 1f)
            {
                _f_time = 0;
                if (UIBtn_item_skill[1].spriteName == Str_SkillEffectName[0])
                {
                    UIBtn_item_skill[1].spriteName = Str_SkillEffectName[1];
                }
                else
                {
                    UIBtn_item_skill[1].spriteName = Str_SkillEffectName[0];
                }
            }
        }

        UIBtn_item_skill[1].spriteName = Str_SkillEffectName[0];
    }
    #endregion

    #region [ 마나 부족 이펙트 ]
    public void NeedMana()
    {
        // Each failed cast resets the timer, so the warning stays up until half a second after the
        // last failure. Only the first call starts the display.
        f_needManaViewTime = 0;
        if (!is_needMana)
        {
            is_needMana = true;

            StartCoroutine(NeedManaView());
        }
    }

    IEnumerator NeedManaView()
    {
        // Shows the warning until half a second of scaled time has passed, then hides it and
        // clears the flag.
        UI_needMana.enabled = is_needMana;
        while (is_needMana)
        {
            f_needManaViewTime += Time.deltaTime;
            yield return null;

            if (f_needManaViewTime > 0.5f)
            {
                break;
            }
        }

        f_needManaViewTime = 0;
        is_needMana = false;
        UI_needMana.enabled = is_needMana;
    }
    #endregion

    public IEnumerator DungeonStartTime(float f_time)
    {
        UI_DungeonStartLimitTimeView.enabled = true;
        // Countdown shown at the start of a dungeon, whole seconds from the given time. It is an
        // IEnumerator, so the caller must start it as a coroutine. For example, 3.7 starts at 3,
        // shows 2 and 1, and hides after the third second.
        int _i_time = (int)f_time;

        float _f_time = 0f;
        UI_DungeonStartLimitTimeView.text = _i_time.ToString();

        while (is_play)
        {
            // The clock stops while the player's ad-click flag is set, so watching an ad does not
            // use up the countdown.
            if (!CS_player.LoadingADViewClick)
                _f_time += Time.deltaTime;

            // Turned back on each frame in case something else hid the label during the countdown.
            if (!UI_DungeonStartLimitTimeView.enabled)
                UI_DungeonStartLimitTimeView.enabled = true;

            yield return null;

            if (_f_time >= 1f)
            {
                _f_time = 0;
                _i_time--;
                // The label is hidden at 0 rather than showing "0". The loop also ends early if
                // the character dies.
                if (_i_time <= 0)
                    break;
                UI_DungeonStartLimitTimeView.text = _i_time.ToString();
            }
        }

        UI_DungeonStartLimitTimeView.enabled = false;
    }

    /// <summary>
    /// Setting the flag shows or hides the survival timer label to match.
    /// </summary>
    public bool IS_DungeonSurvival_
    {
        set
        {
            is_DungeonSurvival = value;
            UI_DungeonSurvivalTime.enabled = is_DungeonSurvival;
        }

        get { return is_DungeonSurvival; }
    }

    public void Dungeon_Castle_SurvivalTime(int i_value)
    {
        // Writes the survival time as a whole number.
        UI_DungeonSurvivalTime.text = i_value.ToString();
    }

    public void DungeonCastle_Init()
    {
        // Hides both the start countdown and the survival timer when the castle dungeon is set up.
        UI_DungeonStartLimitTimeView.enabled = false;
        IS_DungeonSurvival_ = false;
    }
}
