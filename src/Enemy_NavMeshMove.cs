/*
 * Runs one reusable enemy. Awake caches scene managers found by tag, switches off the collider and
 * NavMeshAgent and hides all items and weapons. Each Order call resets per-spawn state, dresses
 * and sizes the body for its SpawnType and EnemyClass, and starts one movement coroutine;
 * Order_Event first ties the enemy to a summoner or event dungeon. The movement coroutines chase
 * the player and loop while is_search is true. Player skills arrive through Enemy_Hit, where a
 * magic protect shield, then a carried shield, then HP absorb damage. At zero HP only is_search is
 * cleared; the movement coroutine then calls Die_Action, which explodes, rewards and hands the
 * object back through SpawnManager.RestItem.
 */
using UnityEngine;
using System.Collections;

public class Enemy_NavMeshMove : Root_Common
{    
	/// <summary>
	/// Init_EnemyKind_Setting writes each spawn's texture straight into Test_Mat[0], so the array
	/// needs at least one entry, and that Material object changes for everything that references
	/// it.
	/// </summary>
	public Material[] Test_Mat;
    /// <summary>
    /// Set by each Order call. It selects the texture, scale, collider, equipment, movement
    /// coroutine, ranged attack and reward lookups, and it is passed to RestItem when the object is
    /// handed back.
    /// </summary>
    public SpawnList SpawnType;
    /// <summary>
    /// Also set per Order. It picks HP, shield and damage values from UIManager, and the attack
    /// range, delay and visible items in the per-type setup.
    /// </summary>
    public EnemyClass EClass_Type;
    //Enemy
    public Transform Trans_AttackPoint;
    /// <summary>
    /// Indexed by AttackPointType, so the inspector order must be center, left, right. EnemyAttacks
    /// spawns its projectiles at these positions.
    /// </summary>
    public Transform[] Trans_AttackPoints;
    /// <summary>
    /// Indexed by EnemyItemType. Null entries are skipped only by the loops, not by the SetActive
    /// calls that index the array directly.
    /// </summary>
    public GameObject[] GObj_enemyItem;
    /// <summary>
    /// Every entry is switched off at the start of each spawn, and the per-type setup then switches
    /// on the ones this type carries.
    /// </summary>
    public Transform[] Trans_enemyWeapon;
    /// <summary>
    /// Rebuilt on each spawn by Init_EnemyWeaponMaterial to hold one material per active weapon, in
    /// array order.
    /// </summary>
    public Material[] Mat_enemyWeapon;
    /// <summary>
    /// These values are used as indices into Trans_enemyWeapon, so the inspector order of that
    /// array must match this enum exactly. For example, ShielderAnimation reads Shield, which is
    /// index 22.
    /// </summary>
    public enum EnemyWeaponType
    {
        Hand_R = 0, 
        Bow_L, 
        FireHand_L, 
        FireHand_R, 
        Skull_Sword, 
        Skull_Wand, 
        Orc_Mace, 
        Orc_Axe, 
        Orc_Wand, 
        Mummy_Hand_L, 
        Skull_IceHand_L, 
        Skull_IceHand_R, 
        Skull_PoisonHand_L, 
        Skull_PoisonHand_R, 
		Orc_FireEffect,
		Orc_IceEffect,
		Orc_PoisonEffect,
		SpearType,
		Bow_L_Ice,
		Bow_L_Poison,
		Spear,
		ShieldSword,
		Shield,
		Orc_SpearMage,
		Orc_SpearMageIce,
		Orc_SpearMagePoison,
		Minor_Spear,
		Minor_SpearIce,
		Minor_SpearPoison
    }
	/// <summary>
	/// Only cast to int to index Trans_AttackPoints: Center is 0, L is 1, R is 2.
	/// </summary>
	enum AttackPointType
    {
        APoint_Center = 0,
		APoint_L,
		APoint_R
    }
    /// <summary>
    /// Indices into GObj_enemyItem and the index-aligned Mat_Item, from Helmet at 0 to Boots_R at
    /// 8.
    /// </summary>
    public enum EnemyItemType
    {
        Helmet = 0,
        TShirt,
        Pants,
        Shoulder_L,
        Shoulder_R,
        Glove_L,
        Glove_R,
        Boots_L,
        Boots_R
    }
    /// <summary>
    /// Overwritten by every Order, with the passed speed or with 1 when that is 0. IceFreezing
    /// halves it for eight seconds. Move and Move_Flee push it to the agent every frame through
    /// Set_MoveSpeed.
    /// </summary>
    public float f_moveSpeed = 0.2f;
    // AI CONTROLER
    public EnemyStateType State_curType = EnemyStateType.Idle;
    /// <summary>
    /// Found once in Awake by tag. It supplies HP, shield HP, damage, experience and gold values
    /// per SpawnType and EnemyClass.
    /// </summary>
    UIManager CS_uiManager;
    SpawnManager CS_spawnManager;
    PlayerControl CS_player;
    /// <summary>
    /// Looked up by Order_Event only for summoned enemies, and kept for later spawns.
    /// StartExplosion decrements its count on death.
    /// </summary>
    Enemy_Boss_summoner CS_bossSummoner;
    EventDungeon CS_eventDeungeon;
    Transform Trans_player;
    Animator Anim_anim;
    /// <summary>
    /// Set_EnemyState reads State_curType to choose which animator bool to write, so callers set
    /// the state right before each call. Only Attack and Hit change the animator.
    /// </summary>
    public enum EnemyStateType
    {
        Idle,
        Move,
        Attack,
        Hit,
        Die
    }
    public float f_moveAnimation;
    /// <summary>
    /// The alive flag, true from Order until death. Every coroutine loop here runs only while it
    /// holds, so clearing it stops movement, stealth fading, bomb timers and debuff countdowns
    /// together.
    /// </summary>
    public bool is_search;
    /// <summary>
    /// Set only by Move_SkullBombTimer when its three seconds run out. It decides which of the two
    /// bomb coroutines calls Die_Action, and whether DieAnimation_SkullBomb calls EnemyDamage.
    /// </summary>
    bool is_bomb = false;
    NavMeshAgent Syst_navMesh;
    BoxCollider Collider_this;
    Transform Trans_this;
    /// <summary>
    /// The last NavMeshAgent.remainingDistance read by a movement loop. The attack check and
    /// Stealth_Animation both read it, and it stays unchanged while the enemy is confused.
    /// </summary>
    float f_dis;
    /// <summary>
    /// Set together with f_enemyHP from UIManager.EnemyMaxHP on every Order.
    /// </summary>
    public int i_enemyHPMax;
    float f_enemyHP;
    /// <summary>
    /// Set by the shielder setups, with f_shieldHP taken from UIManager. While it is true,
    /// HPControl sends all damage to ShieldHP instead of HP.
    /// </summary>
    bool is_shield = false;
    float f_shieldHP = 0f;
    /// <summary>
    /// Set from Order's is_magicProtectshield argument. While it is true and GObj_MPS exists, the
    /// spawned shield object absorbs every hit.
    /// </summary>
    bool is_MPS = false;
    float f_MPSHP = 0f;
    GameObject GObj_MPS = null;
    bool is_attack = false;
    bool is_hit = false;
    /// <summary>
    /// Chosen per type and class in the Init_EnemyItemSetting_ methods. A movement loop attacks
    /// once remainingDistance is between 0.1 and this value.
    /// </summary>
    float f_attackDistance;
    /// <summary>
    /// Seconds the movement loops wait, with the agent stopped, after each attack pulse.
    /// </summary>
    float f_moveDelayTime;
	SoundManger CS_soundMaster;
	/// <summary>
	/// Two cooldown slots. Index 0 serves FireInferno, IceFrost and Lightning; index 1 is shared by
	/// FireWall, IceFreezing and LightningConfuse. Order clears both.
	/// </summary>
	bool[] is_secDamage;
	/// <summary>
	/// While true, the movement loops stop updating the destination and f_dis.
	/// </summary>
	bool is_confuse = false;
	public ExplosionLimit CS_explosion;
	/// <summary>
	/// The body material, taken from the renderer on the CS_explosion object. Renderer.material
	/// returns a per-renderer instance, so color and texture changes here stay on this enemy.
	/// </summary>
	public Material Mat_this;
	/// <summary>
	/// Index-aligned with GObj_enemyItem; an entry stays null where its item is null.
	/// </summary>
	public Material[] Mat_Item;
	public bool is_stealth = false;
	/// <summary>
	/// Indexed by mat_num in Init_EnemyKind_Setting, which uses values 0 to 3, so the array needs
	/// four entries.
	/// </summary>
	public Texture2D[] Tex_enemyList;
	/// <summary>
	/// Holds the poison attack object spawned for Enemy_Skull_Poison.
	/// </summary>
	public GameObject GObj_enemyAttackPoison;
	#region 비정형 몬스터
	/// <summary>
	/// Cleared and then set again by Init_EnemyItemSetting for archer, mage and staff types, so a
	/// value set in the inspector never survives a spawn. Order reads it to choose Move_Flee.
	/// </summary>
	public bool is_stateFleeType;
    /// <summary>
    /// Passed to iRand for i_hiddenNum and for the flee draw after each attack, and doubled for the
    /// draw that ends fleeing early.
    /// </summary>
    public int i_percent = 5;
    /// <summary>
    /// Upper bound of the roll in Drop_Percent; a roll above this value minus 20 drops a potion.
    /// </summary>
    float f_dropPercentMax = 1000f;
    public bool is_Flee = false;
    /// <summary>
    /// Drawn once per spawn for flee types. Fleeing starts, or ends early, when a later draw equals
    /// it.
    /// </summary>
    public int i_hiddenNum = 0;

    /// <summary>
    /// These three flags are set per spawn and read in StartExplosion. The first two are cleared
    /// there before their counters are decremented, so each death is reported only once.
    /// </summary>
    public bool is_bossSummoner_slave = false;
    public bool is_eventDungeon = false;
    public bool is_subMission_LockedRoom = false;

	#endregion

    /// <summary>
    /// Runs once per object, before any Order. The null checks keep references already cached. The
    /// component lookups sit under the Trans_player check, which is null only on the first run.
    /// Disabling the collider and agent keeps an enemy that has not been ordered from being hit or
    /// pathing until Order enables them.
    /// </summary>
    private void Awake()
    {
        if (CS_uiManager == null)
        {
			CS_uiManager 			= GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        }
        if (CS_spawnManager == null)
        {
			CS_spawnManager 		= GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
        }
        if (CS_player == null)
        {
			CS_player 				= GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
        }
		if (CS_soundMaster == null)
		{
			CS_soundMaster			= GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();
		}
        if (Trans_player == null)
        {
            Trans_this              = this.transform;
            Trans_player            = GameObject.FindWithTag("Player_").transform;
            Collider_this           = GetComponent<BoxCollider>();
            Syst_navMesh            = GetComponent<NavMeshAgent>();
            Anim_anim               = GetComponent<Animator>();
        }

        Collider_this.enabled       = false;
        Syst_navMesh.enabled        = false;

		// Needs CS_explosion assigned in the inspector. Mat_this must exist before Order, which
		// writes its color straight away.
		Mat_this 					= CS_explosion.transform.GetComponent<SkinnedMeshRenderer> ().material;

		is_secDamage 				= new bool[2];
		is_secDamage[0]				= false;
		is_secDamage[1]				= false;
		is_confuse 					= false;
		is_stealth					= false;
		is_Flee						= false;
		is_subMission_LockedRoom	= false;
		is_bossSummoner_slave		= false;
		is_eventDungeon				= false;
		// Sized to GObj_enemyItem, so index i of Mat_Item always belongs to item i.
		Mat_Item 					= new Material[GObj_enemyItem.Length];

		for (int i = 0; i < Mat_Item.Length; i++) 
		{
			if (GObj_enemyItem [i] != null)
			{
				Mat_Item [i] = GObj_enemyItem [i].GetComponent<SkinnedMeshRenderer> ().material;
			}
		}

		// Every item and weapon starts hidden; each Order switches on only what its type and class
		// show.
		foreach (GameObject loopitem in GObj_enemyItem)
		{
			if (loopitem != null)
			{
				loopitem.SetActive(false);
			}
		}

		foreach (Transform loopItem in Trans_enemyWeapon)
		{
			if (loopItem != null)
			{
				loopItem.gameObject.SetActive(false);
			}
		}
    }

    /// <summary>
    /// Applies an alpha to the body and to every item material. The weapon part runs only when
    /// is_stealth is false. There, an alpha of 0.4 or more snaps to 1: 0.4 gives opaque weapons,
    /// while 0.05 stays 0.05.
    /// </summary>
    void StealthModeSetting(float f_alphaValue)
    {
		for (int i = 0; i < Mat_Item.Length; i++) 
		{
			if (Mat_Item [i] != null) 
			{
				Mat_Item [i].color = ColorR (Mat_Item [i].color, f_alphaValue);
			}
		}

		Mat_this.color = ColorR (Mat_this.color, f_alphaValue);

		if (is_stealth)
			return;

		if (Mat_enemyWeapon.Length != 0) 
		{
			if (f_alphaValue >= 0.4f)
			{
				f_alphaValue = 1f;
			}

			for (int i = 0; i < Mat_enemyWeapon.Length; i++) 
			{
				Mat_enemyWeapon [i].color = ColorR (Mat_enemyWeapon [i].color, f_alphaValue);
			}
		}
    }
    /// <summary>
    /// Returns the color with its RGB kept and its alpha replaced. For example, (1, 0.5, 0, 1) with
    /// 0.05 gives (1, 0.5, 0, 0.05).
    /// </summary>
    Color ColorR(Color _color, float f_alphaValue)
    {
        _color = new Color(_color.r, _color.g, _color.b, f_alphaValue);
        return _color;
    }
	/// <summary>
	/// Entry point for summoned enemies. When is_event is false, the enemy is tied to the
	/// Enemy_Boss_summoner on the parent of the object tagged Enemy_BossSummoner. When it is true,
	/// the enemy is tied to the EventDungeon on that tagged object itself. Either flag makes
	/// StartExplosion decrement that owner's count once. Order is then called with the locked-room
	/// flag false.
	/// </summary>
	public void Order_Event(SpawnList _spawnType, EnemyClass _EClassType, bool _is_stealth, Vector3 Vec3_startPos, float f_moveAddSpeed, bool is_event, bool is_magicProtectshield)
	{
		if (!is_event)
		{
			if (CS_bossSummoner == null)
			{
				CS_bossSummoner = GameObject.FindWithTag("Enemy_BossSummoner").transform.parent.GetComponent<Enemy_Boss_summoner>();
			}
			is_bossSummoner_slave = true;
		}
		else
		{
			if (CS_eventDeungeon == null)
			{
				CS_eventDeungeon = GameObject.FindWithTag("Enemy_BossSummoner").transform.GetComponent<EventDungeon>();
			}
			is_eventDungeon = true;
		}

		Order (_spawnType, _EClassType, _is_stealth, Vec3_startPos, f_moveAddSpeed, false, is_magicProtectshield);
	}
    /// <summary>
    /// Prepares the object for a new spawn. The object keeps state from its last life, so every
    /// per-spawn field must be reset here or in the setup this method calls. The steps depend on
    /// their order. is_search turns true before the setup, so MinorSpear_Howling's loop can run.
    /// The magic protect shield is spawned before Init_EnemyItemSetting parents it.
    /// Init_EnemyWeaponMaterial runs after the weapons are switched on, because it collects only
    /// active ones. is_stateFleeType is read only after Init_EnemyItemSetting sets it.
    /// </summary>
    public void Order(SpawnList _spawnType, EnemyClass _EClassType, bool _is_stealth, Vector3 Vec3_startPos, float f_moveAddSpeed, bool is_lockedRoom, bool is_magicProtectshield)
    {
        is_bomb                     = false;
        // Stored so StartExplosion can report the locked-room sub-mission on death; Order_Event
        // always passes false here.
        is_subMission_LockedRoom    = is_lockedRoom;
        is_search                   = false;
        // The agent stays disabled while the position is set below, and is enabled only
        // afterwards, so the enemy starts from Vec3_startPos.
        Syst_navMesh.enabled        = false;
		// Clears the red tint a Skull_Bomb leaves on its body from its last life.
		Mat_this.color 				= Color.white;

		SpawnType 		= _spawnType;
		EClass_Type 	= _EClassType;
		is_stealth		= _is_stealth;
        is_MPS = is_magicProtectshield;
        // With the flag set, the shield's HP comes from UIManager and its object from
        // SpawnManager; Init_EnemyItemSetting then parents that object to the body.
        if (is_MPS)
        {
            f_MPSHP = CS_uiManager.EnemyMPSHP(SpawnType, EClass_Type);
            GObj_MPS = CS_spawnManager.Spawn_MagicProtecShield();
        }
        is_search = true;
        Init_EnemyKind_Setting();
        Init_EnemyItemSetting();
		Init_EnemyWeaponMaterial ();
        Trans_this.position         = Vec3_startPos;
        is_Flee                     = false;
        Collider_this.enabled       = true;
        Syst_navMesh.enabled        = true;
        f_enemyHP = i_enemyHPMax    = CS_uiManager.EnemyMaxHP(SpawnType, EClass_Type);
        State_curType               = EnemyStateType.Idle;
        // The passed value replaces the speed rather than adding to it, and 0 means the default.
        // For example, 2.5 sets 2.5 and 0 sets 1.
        if (f_moveAddSpeed != 0)
        {
            f_moveSpeed             = f_moveAddSpeed;
        }
        else
        {
            f_moveSpeed             = 1f;
        }
        // A start value above 3 keeps Stealth_Animation at full fade until a movement loop reads
        // the real distance.
        f_dis = 10f;
        is_attack = false;
        is_hit = false;
		is_secDamage[0] 			= false;
		is_secDamage[1] 			= false;
		is_confuse					= false;
        // Clears both animator flags in case the last life ended mid-attack or mid-hit.
        if (Anim_anim != null)
        {
            Anim_anim.SetBool("is_attack", is_attack);
            Anim_anim.SetBool("is_hit", is_hit);
        }

		#region 비정형 종족
		// Exactly one movement coroutine starts per spawn. Each one ends in Die_Action, except
		// that Move_SkullBomb leaves the call to its timer when the timer has expired.
		if (is_stateFleeType)
        {
            // Drawn once per spawn; Move_Flee and FleeState_Delay compare fresh draws against it.
            i_hiddenNum = iRand(i_percent);
            StartCoroutine(Move_Flee());
        }
        else if (SpawnType == SpawnList.Enemy_Skull_Bomb)
        {
            StartCoroutine(Move_SkullBomb());
        }
        else
        {
            StartCoroutine(Move());
        }
		#endregion
    }

	void Init_Stealth()
	{
		if (is_stealth)
		{
			for (int i = 0; i < Mat_Item.Length; i++) 
			{
				if (GObj_enemyItem [i] != null) 
				{
					GObj_enemyItem [i].GetComponent<SkinnedMeshRenderer> ().material	= Test_Mat[0];
					Mat_Item [i]														= GObj_enemyItem [i].GetComponent<SkinnedMeshRenderer> ().material;
				}
			}
			CS_explosion.transform.GetComponent<SkinnedMeshRenderer> ().material 		= Test_Mat[0];
			Mat_this																	= CS_explosion.transform.GetComponent<SkinnedMeshRenderer> ().material;
		}
		else
		{
			for (int i = 0; i < Mat_Item.Length; i++) 
			{
				if (GObj_enemyItem [i] != null) 
				{
					GObj_enemyItem [i].GetComponent<SkinnedMeshRenderer> ().material	= Test_Mat[1];
					Mat_Item [i]														= GObj_enemyItem [i].GetComponent<SkinnedMeshRenderer> ().material;
				}
			}
			CS_explosion.transform.GetComponent<SkinnedMeshRenderer> ().material 		= Test_Mat[1];
			Mat_this																	= CS_explosion.transform.GetComponent<SkinnedMeshRenderer> ().material;
		}
	}

    /// <summary>
    /// Picks a texture slot from SpawnType and puts that texture on the body, on every item
    /// material and on Test_Mat[0]. Types not listed, such as Enemy_Skull_Spear or the ice and
    /// poison variants, keep slot 0. Enemy_Mummy, for example, gets Tex_enemyList[2].
    /// </summary>
    void Init_EnemyKind_Setting()
    {
        int mat_num = 0;
        switch (SpawnType)
        {
            case SpawnList.Enemy_Skull:
            case SpawnList.Enemy_Skull_Sword:
            case SpawnList.Enemy_Orc_TypeA:
            case SpawnList.Enemy_Orc_TypeA_Mace:
            case SpawnList.Enemy_Zombie_TypeA:
            case SpawnList.Enemy_Skull_Poison:
            case SpawnList.Enemy_Skull_Bomb:
			case SpawnList.Enemy_Minotaur_Spear:
                mat_num = 0;
                break;
			case SpawnList.Enemy_Skull_Archar:
			case SpawnList.Enemy_Orc_TypeB:
			case SpawnList.Enemy_Orc_TypeB_Axe:
			case SpawnList.Enemy_Orc_Mage:
			case SpawnList.Enemy_Orc_MageStaff:
			case SpawnList.Enemy_Zombie_TypeB:
                mat_num = 1;
                break;
            case SpawnList.Enemy_Zombie_TypeC:
			case SpawnList.Enemy_Mummy:
                mat_num = 2;
                break;
            case SpawnList.Enemy_Skull_Mage:
            case SpawnList.Enemy_Skull_MageStaff:
                mat_num = 3;
                break;
        }

		for (int i = 0; i < Mat_Item.Length; i++) 
		{
			if (Mat_Item[i] != null) 
			{
				Mat_Item[i].mainTexture = Tex_enemyList [mat_num];
			}
		}

		Mat_this.mainTexture	= Tex_enemyList[mat_num];
		Test_Mat[0].mainTexture = Tex_enemyList[mat_num];
    }
    /// <summary>
    /// Sets the animator parameters, scale, collider and flee flag for the spawn, then calls the
    /// equipment setup for the type. Weapons are hidden first because the object may still carry
    /// the last spawn's weapons. Items are not hidden here; each type's setup decides them.
    /// </summary>
    void Init_EnemyItemSetting()
    {
		foreach (Transform loopItem in Trans_enemyWeapon)
		{
			if (loopItem != null)
			{
				loopItem.gameObject.SetActive(false);
			}
		}

        // The animator receives the raw enum values as floats, so reordering SpawnList or
        // EnemyClass changes the values it gets.
        Anim_anim.SetFloat("f_weaponType", (float)SpawnType);
        Anim_anim.SetFloat("f_EClass", (float)EClass_Type);
		// Resets the collider to solid; only the bomb setup turns it back into a trigger.
		Collider_this.isTrigger 			= false;
        is_stateFleeType                = false;
        // BoxCollider size is in local units, so the enlarged bodies multiply their size values by
        // 0.01. An orc at scale 90 gets a world height of 2 × 0.01 × 90 = 1.8, and a zombie at 100
        // gets 2, the same as the default body at scale 1. The magic protect shield is parented in
        // each case so it follows the body.
        switch (SpawnType)
        {
            case SpawnList.Enemy_Orc_TypeA:
            case SpawnList.Enemy_Orc_TypeA_Mace:
			case SpawnList.Enemy_Orc_TypeB:
			case SpawnList.Enemy_Orc_TypeB_Axe:
			case SpawnList.Enemy_Orc_Mage:
			case SpawnList.Enemy_Orc_MageStaff:
            case SpawnList.Enemy_Orc_IceMage:
            case SpawnList.Enemy_Orc_PoisonMage:
			case SpawnList.Enemy_Orc_Spear:
			case SpawnList.Enemy_Orc_SpearMage_Ice:
			case SpawnList.Enemy_Orc_SpearMage_Poison:
			case SpawnList.Enemy_Orc_Shielder:
                Trans_this.localScale   = Vector3.one * 90f;
                Collider_this.center    = Y(0.01f);
                Collider_this.size      = XYZ(1.2f, 2f, 0.2f) * 0.01f;
                if (is_MPS && GObj_MPS != null)
                {
                    GObj_MPS.transform.parent = Trans_this;
                    GObj_MPS.transform.localPosition = Vector3.up * 1.5f;
                }
                break;
            case SpawnList.Enemy_Zombie_TypeA:
            case SpawnList.Enemy_Zombie_TypeB:
            case SpawnList.Enemy_Zombie_TypeC:
                Trans_this.localScale   = Vector3.one * 100f;
                Collider_this.center    = Y(0.01f);
                Collider_this.size      = XYZ(1.2f, 2f, 0.2f) * 0.01f;
                if (is_MPS && GObj_MPS != null)
                {
                    GObj_MPS.transform.parent = Trans_this;
                    GObj_MPS.transform.localPosition = Vector3.up * 1f;
                }
                break;
            default:
                Trans_this.localScale   = Vector3.one;
                Collider_this.center    = Y(1f);
                Collider_this.size      = XYZ(1.2f, 2f, 0.2f);
                if (is_MPS && GObj_MPS != null)
                {
                    GObj_MPS.transform.parent = Trans_this;
                    GObj_MPS.transform.localPosition = Vector3.up * 1f;
                }
                break;
        }
        // The archer, mage and staff cases also set is_stateFleeType, which Order then reads to
        // start Move_Flee instead of Move.
        switch (SpawnType)
        {
            case SpawnList.Enemy_Skull:
                Init_EnemyItemSetting_Skull();
                break;
            case SpawnList.Enemy_Skull_Archar:
			case SpawnList.Enemy_Skull_Archar_Ice:
			case SpawnList.Enemy_Skull_Archar_Poison:
                is_stateFleeType = true;
                Init_EnemyItemSetting_SkullArchar();
                break;
            case SpawnList.Enemy_Skull_Mage:
			case SpawnList.Enemy_Skull_IceMage:
			case SpawnList.Enemy_Skull_PoisonMage:
                is_stateFleeType = true;
                Init_EnemyItemSetting_Mage();
                break;
            case SpawnList.Enemy_Skull_Sword:
                Init_EnemyItemSetting_Sword();
                break;
            case SpawnList.Enemy_Skull_MageStaff:
                is_stateFleeType = true;
                Init_EnemyItemSetting_MageStaff();
                break;
            case SpawnList.Enemy_Skull_Bomb:
                Init_EnemyItemSetting_Bomb();
                break;
            case SpawnList.Enemy_Orc_TypeA:
			case SpawnList.Enemy_Orc_TypeB:
                Init_EnemyItemSetting_Orc();
                break;
            case SpawnList.Enemy_Orc_TypeA_Mace:
                Init_EnemyItemSetting_OrcMace();
                break;
            case SpawnList.Enemy_Orc_TypeB_Axe:
                Init_EnemyItemSetting_OrcAxe();
                break;
			case SpawnList.Enemy_Orc_Mage:
            case SpawnList.Enemy_Orc_IceMage:
            case SpawnList.Enemy_Orc_PoisonMage:
                is_stateFleeType = true;
                Init_EnemyItemSetting_OrcMage();
                break;
			case SpawnList.Enemy_Orc_MageStaff:
                is_stateFleeType = true;
                Init_EnemyItemSetting_OrcMageStaff();
                break;
            case SpawnList.Enemy_Zombie_TypeA:
			case SpawnList.Enemy_Zombie_TypeB:
			case SpawnList.Enemy_Zombie_TypeC:
                Init_EnemyItemSetting_Zombie();
                break;
            case SpawnList.Enemy_Skull_Poison:
                Init_EnemyItemSetting_SkullPoison();
                break;
            case SpawnList.Enemy_Mummy:
                Init_EnemyItemSetting_Mummy();
                break;
			case SpawnList.Enemy_Skull_Spear:
				Init_EnemyItemSetting_SkullSpear();
				break;
			case SpawnList.Enemy_Orc_Spear:
				Init_EnemyItemSetting_OrcSpear();
				break;
			case SpawnList.Enemy_Orc_SpearMage_Ice:
			case SpawnList.Enemy_Orc_SpearMage_Poison:
				Init_EnemyItemSetting_OrcSpear_Ice_Poison();
				break;
			case SpawnList.Enemy_Skull_Shielder:
				Init_EnemyItemSetting_SkullShielder();
				break;
			case SpawnList.Enemy_Orc_Shielder:
				Init_EnemyItemSetting_OrcShielder();
				break;
			case SpawnList.Enemy_Minotaur_Spear:
				Init_EnemyItemSetting_MinorSpear();
				break;
            default:
                break;
        }
    }

	/// <summary>
	/// Counts the active weapons, sizes Mat_enemyWeapon to that count, then fills it in the same
	/// order. When a weapon has both renderer kinds, the SkinnedMeshRenderer's material wins; with
	/// neither, its slot stays null. A Skull_Mage, for instance, yields two entries: FireHand_L,
	/// then FireHand_R.
	/// </summary>
	void Init_EnemyWeaponMaterial()
	{
		int iRoof 	= 0;
		foreach (Transform loopItem in Trans_enemyWeapon)
		{
			if (loopItem != null && loopItem.gameObject.activeSelf)
			{
				iRoof ++;
			}
		}
		Mat_enemyWeapon = new Material[iRoof];

		iRoof 			= 0;
		MeshRenderer _MeshRenderTemp 				= null;
		SkinnedMeshRenderer _SkinnedMeshRenderTemp 	= null;
		foreach (Transform loopItem in Trans_enemyWeapon)
		{
			if (loopItem != null && loopItem.gameObject.activeSelf)
			{
				_MeshRenderTemp 		= loopItem.GetComponent<MeshRenderer> ();
				if (_MeshRenderTemp != null)
				{
					Mat_enemyWeapon [iRoof] 		= _MeshRenderTemp.material;
				}
				_SkinnedMeshRenderTemp 	= loopItem.GetComponent<SkinnedMeshRenderer> ();
				if (_SkinnedMeshRenderTemp != null)
				{
					Mat_enemyWeapon [iRoof] 		= _SkinnedMeshRenderTemp.material;
				}
				iRoof ++;
			}
		}
	}

    /// <summary>
    /// Yields each frame until f_delay seconds have passed or the enemy dies. The check comes after
    /// the yield, so even a zero delay waits one frame. At 60 frames per second, a delay of 0.5
    /// ends after about 30 frames.
    /// </summary>
    IEnumerator WaitForSecends_Delay(float f_delay)
    {
        while (is_search)
        {
            f_delay -= Time.deltaTime;
            yield return null;
            if (f_delay <= 0f)
                break;
        }
    }
	/// <summary>
	/// Runs beside the movement loop for stealth spawns. Beyond 3 units, the enemy is set to alpha
	/// 0.05 every frame. Within 3 units it turns to 0.4 and holds that for at least one second
	/// before the distance is checked again.
	/// </summary>
	IEnumerator Stealth_Animation()
	{
		while (is_search)
		{
			if (is_stealth) 
			{
				if (f_dis > 3f) 
				{
					StealthModeSetting (0.05f);
				} 
				else 
				{
					StealthModeSetting (0.4f);
					yield return StartCoroutine (WaitForSecends_Delay (1f));
				}
			} 
			yield return null;
		}
	}
    /// <summary>
    /// Returns the point as far beyond the enemy, away from the player, as the player is on the
    /// other side. For example, with the enemy at (0,0,0) and the player at (2,0,1), it returns
    /// (-2,0,-1).
    /// </summary>
    Vector3 Char_BackPos()
    {
        return Trans_this.position + (Trans_this.position - Trans_player.position).normalized * Vector3.Distance(Trans_this.position, Trans_player.position);
    }

    /// <summary>
    /// Movement for flee types. Each frame, unless confused, it sets the destination and reads the
    /// distance; the destination is the mirrored point from Char_BackPos while fleeing, otherwise
    /// the player. When not fleeing and within range, it runs one attack: stop, face the player,
    /// pulse is_attack, wait f_moveDelayTime, resume. After each attack, a draw matching
    /// i_hiddenNum starts fleeing through FleeState_Delay. After death it leaves the loop and calls
    /// Die_Action.
    /// </summary>
    IEnumerator Move_Flee()
    {
		float f_prevSpeed = f_moveSpeed;
        if (!Syst_navMesh.enabled)
        {
            Syst_navMesh.enabled    = true;
        }
        // The first destination is set before the loop so the agent starts a path straight away.
        Syst_navMesh.destination    = Trans_player.position;
        if (is_stealth)
        {
            StartCoroutine(Stealth_Animation());
        }
        while (is_search)
        {
            if (!is_confuse)
            {
                if (is_Flee)
                {
                    Syst_navMesh.destination    = Char_BackPos();
                }
                else
                {
                    Syst_navMesh.destination    = Trans_player.position;
                }

				f_dis                       = Syst_navMesh.remainingDistance;
                Set_MoveSpeed(f_moveSpeed);
            }
			// The 0.1 lower bound keeps a zero distance reading from counting as in range, and a
			// fleeing enemy never attacks.
			if (!is_Flee && f_dis > 0.1f && f_dis < f_attackDistance && !is_attack)
            {
                is_attack                   = true;
                State_curType               = EnemyStateType.Attack;
                // is_attack is true for exactly one frame: the bool is raised, one frame passes,
                // and it is lowered again.
                Set_EnemyState(is_attack);
                Syst_navMesh.Stop();
				f_prevSpeed					= 0f;
				Set_MoveSpeed(f_prevSpeed);
                Trans_this.LookAt(Trans_player.position);
                yield return null;
                is_attack                   = false;
                State_curType               = EnemyStateType.Attack;
                Set_EnemyState(is_attack);
                // The loop does not steer during this wait. If the enemy dies, the wait ends early
                // and the loop exits on its next check.
                yield return StartCoroutine(WaitForSecends_Delay(f_moveDelayTime));
                Syst_navMesh.Resume();
				if (!is_Flee && is_stateFleeType && iRand(i_percent) == i_hiddenNum)
                {
                    is_Flee = true;
                    StartCoroutine(FleeState_Delay());
                }
            }
            yield return null;
        }
        Die_Action();
    }
    /// <summary>
    /// The same chase-and-attack cycle as Move_Flee, without fleeing. The destination is the player
    /// each frame unless confused, and an attack runs whenever the distance is between 0.1 and
    /// f_attackDistance. A killed enemy of any type other than the flee and bomb types reaches
    /// Die_Action through this coroutine.
    /// </summary>
    IEnumerator Move()
    {
        float f_prevSpeed = f_moveSpeed;
        if (!Syst_navMesh.enabled)
        {
            Syst_navMesh.enabled    = true;
        }
        Syst_navMesh.destination    = Trans_player.position;
        if (is_stealth)
        {
           StartCoroutine(Stealth_Animation());
        }
        while (is_search)
        {
            if (!is_confuse)
            {
                Syst_navMesh.destination    = Trans_player.position;
                f_dis                       = Syst_navMesh.remainingDistance;
                Set_MoveSpeed(f_moveSpeed);
            }

            if (f_dis > 0.1f && f_dis < f_attackDistance && !is_attack)
            {
                is_attack                   = true;
                State_curType               = EnemyStateType.Attack;
                Set_EnemyState(is_attack);
                Syst_navMesh.Stop();
				f_prevSpeed					= 0f;
				Set_MoveSpeed(f_prevSpeed);
                Trans_this.LookAt(Trans_player.position);
                yield return null;
                is_attack                   = false;
                State_curType               = EnemyStateType.Attack;
                Set_EnemyState(is_attack);
                yield return StartCoroutine(WaitForSecends_Delay(f_moveDelayTime));
                Syst_navMesh.Resume();
            }
            yield return null;
        }
        Die_Action();
    }
    /// <summary>
    /// Chases at 1.5 times f_moveSpeed, set once here, so later changes such as IceFreezing do not
    /// reach the agent. With a speed of 1, the agent gets 1.5 and the animator 0.2. Reaching within
    /// 1 unit ends the loop and makes the collider solid, and Die_Action follows. Otherwise
    /// Move_SkullBombTimer ends the bomb after three seconds.
    /// </summary>
    IEnumerator Move_SkullBomb()
    {
        Set_MoveSpeed(f_moveSpeed * 1.5f);
        if (!Syst_navMesh.enabled)
        {
            Syst_navMesh.enabled = true;
        }
        Syst_navMesh.destination = Trans_player.position;
        float f_orignalDis = Syst_navMesh.remainingDistance;
        float f_clacDis = 0f;
        StartCoroutine(Move_SkullBombTimer());
        while (is_search)
        {
            if (!is_confuse)
            {
                Syst_navMesh.destination = Trans_player.position;
                f_dis                    = Syst_navMesh.remainingDistance;
            }
            // A distance between 0.1 and 1 counts as reaching the player; a zero reading is
            // ignored.
            if (f_dis > 0.1f && f_dis < 1f)
            {
				Collider_this.isTrigger	= false;

                break;
            }
            // Color.Lerp clamps its factor to 0..1, so the tint stays white while f_dis is 1 or
            // more and grows red as the gap closes. For example, f_dis 0.25 gives 0.75 of the way
            // to red. The timer also writes this color every frame.
            f_clacDis = 1f - f_dis;
            if (f_orignalDis != 0 && f_dis != 0)
                Mat_this.color = Color.Lerp(Color.white, Color.red, f_clacDis);
            yield return null;
        }
        // An expired timer has already started the death; this loop then only ends with it.
        if (!is_bomb)
            Die_Action();
    }
    /// <summary>
    /// Runs alongside Move_SkullBomb and tints the body from white to red over three seconds; at
    /// 1.5 s the body is half red. At three seconds it sets is_bomb and calls Die_Action itself.
    /// </summary>
    IEnumerator Move_SkullBombTimer()
    {
        float f_bombTime = 0f;
        while (is_search)
        {
            f_bombTime += Time.deltaTime;
            yield return null;
            Mat_this.color = Color.Lerp(Color.white, Color.red, f_bombTime / 3f);
            if (f_bombTime >= 3f)
            {
                is_bomb = true;
                break;
            }
        }
        // Only the expired timer dies here; a reach or a kill dies through Move_SkullBomb.
        if (is_bomb)
            Die_Action();
    }
    /// <summary>
    /// Ends the flee phase that Move_Flee starts. Every full second counted, it draws
    /// iRand(i_percent * 2) and stops early if the draw equals i_hiddenNum. After the third second
    /// it stops anyway. is_Flee is cleared on every exit, including death.
    /// </summary>
    IEnumerator FleeState_Delay()
    {
        float f_time = 0f;
        int i_exit = 0;
        while (is_search)
        {
            f_time += Time.deltaTime;
            if (f_time >= 1f)
            {
                f_time = 0f;
                i_exit++;
                if (iRand(i_percent * 2) == i_hiddenNum)
                {
                    break;
                }
            }
            if (i_exit >= 3)
            {
                break;
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
        is_Flee = false;
        yield return null;
    }

	/// <summary>
	/// Lowers the hit flag and its animator bool. HPControl starts a new hit reaction only while
	/// is_hit is false, so until this runs, further hits deal damage without replaying the
	/// reaction.
	/// </summary>
	void HitEndPoint()
    {
        is_hit = false;
        State_curType = EnemyStateType.Hit;
        Set_EnemyState(is_hit);
    }
	/// <summary>
	/// Plays the enemy attack sound through the sound manager.
	/// </summary>
	void EnemyAttack_Animation()
	{
		CS_soundMaster.SoundCenter (Root_Common.AudioStateType.Effect_E_Attack);
	}
    /// <summary>
    /// Starts EnemyAttacks, which spawns this type's projectile if it has one.
    /// </summary>
    void EnemyFire()
    {
        StartCoroutine(EnemyAttacks());
    }

    /// <summary>
    /// Spawns the ranged attack for SpawnType at the Trans_AttackPoints positions, aimed along this
    /// enemy's Y rotation. Fire and poison mages fire from the left and right points at
    /// EClass_Hard, and from the center at lower classes. Ice mages fire one projectile, from the
    /// center, right or left point by class. Only the arrow and fire cases play a sound. Types
    /// without a case spawn nothing.
    /// </summary>
    IEnumerator EnemyAttacks()
    { 
        switch (SpawnType)
        {
            case SpawnList.Enemy_Skull_Archar:
                CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_Arrow, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
				CS_soundMaster.SoundCenter(Root_Common.AudioStateType.Effect_E_A_Arrrow);
                break;
			case SpawnList.Enemy_Skull_Archar_Ice:
				CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_IceArrow, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
				CS_soundMaster.SoundCenter(Root_Common.AudioStateType.Effect_E_A_Arrrow);
				break;
			case SpawnList.Enemy_Skull_Archar_Poison:
				CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_PoisonArrow, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
				CS_soundMaster.SoundCenter(Root_Common.AudioStateType.Effect_E_A_Arrrow);
				break;
		
			case SpawnList.Enemy_Orc_Mage:
            case SpawnList.Enemy_Skull_Mage:
                switch (EClass_Type)
                {
                    case EnemyClass.EClass_Easy:
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_FireBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
                        break;
                    case EnemyClass.EClass_Normal:
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_FireBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
                        break;
                    case EnemyClass.EClass_Hard:
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_FireBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_L].position, Trans_this.eulerAngles.y);
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_FireBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_R].position, Trans_this.eulerAngles.y);
                        break;
                }
				CS_soundMaster.SoundCenter(Root_Common.AudioStateType.Effect_E_A_Fire);
				break;

			case SpawnList.Enemy_Orc_MageStaff:
			case SpawnList.Enemy_Skull_MageStaff:
                // Staff users summon a Skull_Bomb at the center point, carrying this enemy's
                // current move speed.
                CS_spawnManager.Spawn(SpawnList.Enemy_Skull_Bomb, EClass_Type, true, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, f_moveSpeed, false, false);
                break;

            case SpawnList.Enemy_Skull_Poison:
                // The poison attack is parented to the center point so it moves with the enemy,
                // and kept so that EnemyEnd or a killing hit can release it.
                GObj_enemyAttackPoison = CS_spawnManager.Spawn_return_GObj(SpawnList.Enemy_AttackType_Poison, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
                GObj_enemyAttackPoison.transform.parent = Trans_AttackPoints[(int)AttackPointType.APoint_Center];
                break;
            case SpawnList.Enemy_Skull_IceMage:
            case SpawnList.Enemy_Orc_IceMage:
                switch (EClass_Type)
                {
                    case EnemyClass.EClass_Easy:
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_IceBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
                        break;
                    case EnemyClass.EClass_Normal:
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_IceBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_R].position, Trans_this.eulerAngles.y);
                        break;
                    case EnemyClass.EClass_Hard:
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_IceBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_L].position, Trans_this.eulerAngles.y);
                        break;
                }
                break;
            case SpawnList.Enemy_Skull_PoisonMage:
            case SpawnList.Enemy_Orc_PoisonMage:
                switch (EClass_Type)
                {
                    case EnemyClass.EClass_Easy:
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_PoisonBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
                        break;
                    case EnemyClass.EClass_Normal:
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_PoisonBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
                        break;
                    case EnemyClass.EClass_Hard:
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_PoisonBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_L].position, Trans_this.eulerAngles.y);
                        CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_PoisonBall, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_R].position, Trans_this.eulerAngles.y);
                        break;
                }
                break;
			case SpawnList.Enemy_Orc_SpearMage_Ice:
				CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_IceSpear, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
				break;
			case SpawnList.Enemy_Orc_SpearMage_Poison:
				CS_spawnManager.Spawn(SpawnList.Enemy_AttackType_PoisonSpear, SpawnType, EClass_Type, false, Trans_AttackPoints[(int)AttackPointType.APoint_Center].position, Trans_this.eulerAngles.y);
				break;
            case SpawnList.Enemy_Skull_Sword:
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Hands the held poison attack back through its Enemy_Attack.RestItem.
    /// </summary>
    void EnemyEnd()
    {
        if (GObj_enemyAttackPoison != null)
            GObj_enemyAttackPoison.GetComponent<Enemy_Attack>().RestItem();
    }
    /// <summary>
    /// Applies this type's and class's damage through UIManager.EnemyDamage.
    /// </summary>
    public void SubAttackCall()
    { 
        CS_uiManager.EnemyDamage(SpawnType, EClass_Type);
    }
    /// <summary>
    /// Zombies get half the agent speed; other types get the full value. The animator's f_speed
    /// gets 0 for 0, 0.2 for any other value under 4, and the value itself from 4 up. So 1 gives
    /// the agent 1 (a zombie 0.5) and the animator 0.2, while 5 gives the animator 5.
    /// </summary>
    private void Set_MoveSpeed(float f_speed)
    {
		if (SpawnType == SpawnList.Enemy_Zombie_TypeA
			|| SpawnType == SpawnList.Enemy_Zombie_TypeB
			|| SpawnType == SpawnList.Enemy_Zombie_TypeC)
		{
			Syst_navMesh.speed = f_speed * 0.5f;
		}
		else
		{
			Syst_navMesh.speed = f_speed;
		}

        if (f_speed != 0f && f_speed < 4f)
            f_speed = 0.2f;
        Anim_anim.SetFloat("f_speed", f_speed);
    }

    /// <summary>
    /// Writes is_attack for Attack and is_hit for Hit. Idle, Move and Die leave the animator
    /// unchanged, so the Die call in HPControl only records the state.
    /// </summary>
    void Set_EnemyState(bool is_state)
    {
        switch(State_curType)
        {
            case EnemyStateType.Idle:
                break;

            case EnemyStateType.Move:
                break;

            case EnemyStateType.Attack:
                Anim_anim.SetBool("is_attack", is_state);
                break;
            case EnemyStateType.Hit:
                Anim_anim.SetBool("is_hit", is_state);
                break;
            case EnemyStateType.Die:
                break;
        }
    }

    /// <summary>
    /// Death handling for bombs, used in place of StartExplosion, so no rewards are given. When the
    /// timer has not expired (contact or a kill), EnemyDamage is called first; the object is then
    /// handed back to SpawnManager.
    /// </summary>
    void DieAnimation_SkullBomb()
    {
        if (!is_bomb)
        {
            CS_uiManager.EnemyDamage(SpawnType, EClass_Type);
        }
        CS_spawnManager.RestItem(SpawnType, gameObject);
    }
    /// <summary>
    /// Grants the results of a non-bomb death: owner counters, the locked-room sub-mission,
    /// experience, gold, a possible potion, and a poison trap for Enemy_Zombie_TypeC.
    /// </summary>
    void StartExplosion()
    {
        if (is_bossSummoner_slave)
        {
            // Cleared before the decrement, so this enemy lowers the summoner's count only once.
            is_bossSummoner_slave = false;
            CS_bossSummoner.SummonEnemyCount(-1);
        }

        if (is_eventDungeon)
        {
            is_eventDungeon = false;
            CS_eventDeungeon.SummonEnemyCount(-1);
        }

        if (is_subMission_LockedRoom)
        {
            CS_uiManager.SubMission_LockedRoom();
        }
        CS_uiManager.EnemyExp(SpawnType, EClass_Type);
        // The gold amount comes from UIManager for this type and class; the drop is spawned at a
        // position from RandomPos.
        CS_spawnManager.Spawn_Gold(SpawnList.Gold, CS_uiManager.EnemyGold(SpawnType, EClass_Type), RandomPos());
        Drop_Percent();
        switch (SpawnType)
        {
            case SpawnList.Enemy_Zombie_TypeC:
				CS_spawnManager.Spawn(SpawnList.Enemy_PoisonTrap, EnemyClass.EClass_Null, false, Trans_this.position, Trans_this.eulerAngles.y);
                break;
        }
    }

    /// <summary>
    /// Rolls fRand(0, 1000) and drops a potion when the roll is above 980, the top 20 of the range.
    /// </summary>
    void Drop_Percent()
    {
        float f_rand = fRand(0, f_dropPercentMax);
        if (f_rand > f_dropPercentMax - 20f)
        {
            Drop_Potion();
        }
    }
    /// <summary>
    /// A draw of iRand(0, 1) equal to 1 selects the potion type passed as true.
    /// </summary>
    void Drop_Potion()
    {
        bool is_potionType = false;
        if (iRand(0, 1) == 1)
            is_potionType = true;
        CS_spawnManager.Spawn_DropPotion(is_potionType, Trans_this.position);
    }

    void Die_Action()
    {
        StartCoroutine(Die_Action_Logic());
    }
    /// <summary>
    /// Waits for DieInit_ and its explosion to finish, then gives the bomb or normal death results.
    /// It parks the object at (1000, 1000, 1000) and hands it back to SpawnManager; Order later
    /// moves it to its next start position.
    /// </summary>
    IEnumerator Die_Action_Logic()
    {
        yield return StartCoroutine(DieInit_());
        if (SpawnType == SpawnList.Enemy_Skull_Bomb)
        {
            DieAnimation_SkullBomb();
        }
        else
        {
            StartExplosion();
        }
        Trans_this.position = Vector3.one * 1000f;
        CS_spawnManager.RestItem(SpawnType, gameObject);
        yield return null;
    } 
    /// <summary>
    /// Stops the enemy: animator speed goes to 0 while the agent is still enabled, is_search is
    /// cleared so every loop ends, and the collider and agent are switched off so no further hits
    /// or pathing happen. Without CS_explosion, the object broadcasts LimitedExplode_ instead.
    /// </summary>
    IEnumerator DieInit_()
    {

        Set_MoveSpeed(0f);
        is_search = false;
        Collider_this.enabled = false;
        Syst_navMesh.enabled = false;
        if (CS_explosion != null)
        {
			// The result of LimitedExplode_Type is yielded, so Die_Action_Logic continues only
			// after it finishes. The call uses the player's selected skill.
			yield return CS_explosion.LimitedExplode_Type(CS_player.SelectCharSkill, false);
        }
        else
        {
            BroadcastMessage("LimitedExplode_");
        }
        yield return null;
    }
    Vector3 RandomPos()
    {
        float f_Rand_dis1 = fRand(-2f, 2f), f_Rand_dis2 = fRand(-2f, 2f);
        return XZ(Trans_this.position.x + f_Rand_dis1, Trans_this.position.z + f_Rand_dis2) + Y(Trans_this.position.y);
    }
    /// <summary>
    /// Only colliders tagged PlayerSkill deal damage; the Player_ branch does nothing.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {        
        if (other.CompareTag("Player_"))
        {
        }
        else if (other.CompareTag("PlayerSkill"))
        {
            Enemy_Hit(other.transform);
        }
    }
    /// <summary>
    /// Particle hits from objects tagged PlayerSkill take the same path as trigger hits.
    /// </summary>
    void OnParticleCollision(GameObject other)
    {
        if (other.CompareTag("PlayerSkill"))
        {
			Enemy_Hit(other.transform);
        }
    }

    /// <summary>
    /// Ignores hits once the enemy is dead. FireInferno, IceFrost and Lightning damage at most once
    /// per 0.5 s through slot 0. FireWall, IceFreezing and LightningConfuse share slot 1, so only
    /// one of them acts at a time: an IceFreezing hit holds the slot for 8 s, and FireWall does no
    /// damage during that time. Any other skill damages on every contact. The skill object needs a
    /// Player_Skill component.
    /// </summary>
    public void Enemy_Hit(Transform Trans_skill)
    {
        if (!is_search)
        {
            return;
        }
        SkillName _SkillName = Trans_skill.GetComponent<Player_Skill>().CurSkillType;
        switch (_SkillName)
        {
            case SkillName.FireInferno:
            case SkillName.IceFrost:
            case SkillName.Lightning:
                if (!is_secDamage[0])
                {
                    is_secDamage[0] = true;
                    float _f_senddamage = CS_uiManager.Get_SkillLVDamage(_SkillName);
                    SendDamageCenter(_f_senddamage, Trans_skill.eulerAngles.y);
                    if (is_secDamage[0])
                    {
                        StartCoroutine(SecDamage_BaseSkill());
                    }
                }
                break;
            case SkillName.FireWall:
                if (!is_secDamage[1])
                {
                    is_secDamage[1] = true;
                    float _f_senddamage = CS_uiManager.Get_SkillLVDamage(_SkillName);
                    SendDamageCenter(_f_senddamage, Trans_skill.eulerAngles.y);
                    StartCoroutine(SecDamage_Skill());
                }
                break;
            case SkillName.IceFreezing:
                if (!is_secDamage[1])
                {
                    is_secDamage[1] = true;
                    StartCoroutine(SecDamage_Skill_IceSlow());
                }
                break;
            case SkillName.LightningConfuse:
                if (!is_secDamage[1])
                {
                    is_secDamage[1] = true;
                    StartCoroutine(SecDamage_Skill_Confuse());
                }
                break;
            default:
                SendDamageCenter(CS_uiManager.Get_SkillLVDamage(_SkillName), Trans_skill.eulerAngles.y);
                break;
        }
    }
    /// <summary>
    /// Frees slot 0 after 0.5 s. If the enemy dies first, it returns without freeing the slot, and
    /// Order clears it on the next spawn.
    /// </summary>
    IEnumerator SecDamage_BaseSkill()
    {
        float _f_time = 0.5f;
        while (is_search)
        {
            _f_time -= Time.deltaTime;
            yield return null;
            if (_f_time <= 0f)
            {
                break;
            }
        }
        if (!is_search)
        {
            yield break;
        }
        is_secDamage[0] = false;
    }
    /// <summary>
    /// Frees slot 1 after 1 s. If the enemy dies first, it returns without freeing the slot, and
    /// Order clears it on the next spawn.
    /// </summary>
    IEnumerator SecDamage_Skill()
    {
        float _f_time = 1f;
        while (is_search)
        {
            _f_time -= Time.deltaTime;
            yield return null;
            if (_f_time <= 0f)
                break;
        }
        if (!is_search)
        {
            yield break;
        }
        is_secDamage[1] = false;
    }
    /// <summary>
    /// Halves f_moveSpeed for 8 seconds, then restores it; for a speed of 1 that is 0.5, then 1.
    /// </summary>
    IEnumerator SecDamage_Skill_IceSlow()
    {
        // The speed before the slow is kept so it can be restored. Move and Move_Flee pick up the
        // halved value on their next frame through Set_MoveSpeed. On death the restore is skipped,
        // and Order sets a fresh speed.
        float _f_prevSpeed = f_moveSpeed;
        f_moveSpeed = _f_prevSpeed / 2f;
        float _f_time = 8f;
        while (is_search)
        {
            _f_time -= Time.deltaTime;
            yield return null;
            if (_f_time <= 0f)
                break;
        }
        if (!is_search)
        {
            yield break;
        }
        f_moveSpeed = _f_prevSpeed;
        is_secDamage[1] = false;
    }
    /// <summary>
    /// For 3 s the agent is stopped, the animator's is_confuse is true and the movement loops stop
    /// steering; then the agent resumes and slot 1 is freed. On death it returns early, and Order
    /// clears is_confuse and slot 1 on the next spawn.
    /// </summary>
    IEnumerator SecDamage_Skill_Confuse()
    {
        is_confuse                  = true;
        Anim_anim.SetBool("is_confuse", is_confuse);
        Syst_navMesh.Stop();
        float _f_time               = 3f;
        while (is_search)
        {
            _f_time -= Time.deltaTime;
            yield return null;
            if (_f_time <= 0f)
                break;
        }
        if (!is_search)
        {
            yield break;
        }
        Syst_navMesh.Resume();
        is_confuse                  = false;
        Anim_anim.SetBool("is_confuse", is_confuse);
        is_secDamage[1] = false;
    }
    /// <summary>
    /// Shows the damage number, applies the damage, and spawns a hit effect turned 180 degrees from
    /// the skill's Y angle; a skill at 30 gives -150.
    /// </summary>
    void SendDamageCenter(float f_senddamage, float f_skillAngle)
    {
        CS_uiManager.SkillDamageViewerPos(Trans_this.position, f_senddamage);
        HPControl(f_senddamage);
        CS_spawnManager.Spawn(SpawnList.Hit_Fire, EnemyClass.EClass_Null, false, Trans_this.position, f_skillAngle - 180f);
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player_"))
        {
        }
    }
    /// <summary>
    /// All of the damage goes to the first layer present: magic protect shield, then carried
    /// shield, then HP. Damage beyond a shield's remaining value is lost: with a shield of 10, a
    /// hit of 15 breaks it and leaves HP untouched. When a hit takes HP to 0 or below, the agent
    /// stops and is_search is cleared, and the movement coroutine handles death from there. The hit
    /// sound plays only for damage to HP.
    /// </summary>
    void HPControl(float f_damage)
    {
        if (is_MPS && GObj_MPS != null)
        {
            MagicProtectShield(f_damage);
        }
        else
        {
            if (is_shield)
            {
                ShieldHP(f_damage);
            }
            else
            {
                f_enemyHP -= f_damage;

                // The is_search check makes only the first lethal hit run this block.
                if (f_enemyHP <= 0f && is_search)
                {
                    Syst_navMesh.Stop();
                    is_search = false;
                    State_curType = EnemyStateType.Die;
                    Set_EnemyState(is_search);
                    // A dying Skull_Poison releases its attached poison attack here.
                    if (SpawnType == SpawnList.Enemy_Skull_Poison && GObj_enemyAttackPoison != null)
                    {
                        GObj_enemyAttackPoison.GetComponent<Enemy_Attack>().RestItem();
                    }
                }
                else if (!is_hit)
                {
                    
                    is_hit = true;
                    State_curType = EnemyStateType.Hit;
                    Set_EnemyState(is_hit);
                }
				CS_soundMaster.SoundCenter (AudioStateType.Effect_E_Hit);
            }
        }
    }
    /// <summary>
    /// Lowers f_shieldHP. On the hit that takes it to 0 or below, it switches the shield layer off
    /// and starts the shield's break animation once.
    /// </summary>
    void ShieldHP(float f_damage)
    {
        f_shieldHP -= f_damage;
        if (f_shieldHP <= 0f && is_shield)
        {
            is_shield = false;
            f_shieldHP = 0f;
            StartCoroutine(ShielderAnimation());
        }
    }

    /// <summary>
    /// The shield plays its explosion, then is hidden.
    /// </summary>
    IEnumerator ShielderAnimation()
    {
        // Needs an ExplosionLimit component on the Shield entry of Trans_enemyWeapon.
        yield return StartCoroutine(Trans_enemyWeapon[(int)EnemyWeaponType.Shield].GetComponent<ExplosionLimit>().LimitedExplode_Type(CS_player.SelectCharSkill, true));
        Trans_enemyWeapon[(int)EnemyWeaponType.Shield].gameObject.SetActive(false);
    }
    /// <summary>
    /// Once the shield's HP reaches 0, the shield object goes back to SpawnManager and the
    /// reference is cleared, so HPControl sends later damage to the next layer.
    /// </summary>
    void MagicProtectShield(float f_damage)
    {
        f_MPSHP -= f_damage;
        if (f_MPSHP <= 0f && is_MPS && GObj_MPS != null)
        {
            is_MPS = false;
            f_MPSHP = 0f;
            CS_spawnManager.RestItem(SpawnList.Enemy_MagicProtectShield, GObj_MPS);
            GObj_MPS = null;
        }
    }



    #region EnemyItemSetting
    /// <summary>
    /// Bare-handed skeleton: Hand_R, an attack range of 1.1 and a 0.5 s delay for all classes. Easy
    /// shows no items, Normal shows shirt, pants and both shoulders, and Hard shows every item.
    /// </summary>
    void Init_EnemyItemSetting_Skull()
    {
        Trans_enemyWeapon[(int)EnemyWeaponType.Hand_R].gameObject.SetActive(true);
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(false);
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Bow_L, plus an element bow part for the ice and poison variants. Easy and Normal attack from
    /// 5 units and Hard from 7, each with a 1.333333 s delay after the shot.
    /// </summary>
    void Init_EnemyItemSetting_SkullArchar()
    {
        Trans_enemyWeapon[(int)EnemyWeaponType.Bow_L].gameObject.SetActive(true);
		switch(SpawnType)
		{
			case SpawnList.Enemy_Skull_Archar_Ice:
				Trans_enemyWeapon[(int)EnemyWeaponType.Bow_L_Ice].gameObject.SetActive(true);
				break;
			case SpawnList.Enemy_Skull_Archar_Poison:
				Trans_enemyWeapon[(int)EnemyWeaponType.Bow_L_Poison].gameObject.SetActive(true);
				break;
		}

        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 5f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(true);
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 5f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(true);
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 7f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Each element shows its own pair of hands. Every class attacks from 9 units with a 1.333333 s
    /// delay and wears shirt, pants and boots only.
    /// </summary>
    void Init_EnemyItemSetting_Mage()
    {
        switch (SpawnType)
        {
            case SpawnList.Enemy_Skull_Mage:
				Trans_enemyWeapon [(int)EnemyWeaponType.FireHand_L].gameObject.SetActive (true);
				Trans_enemyWeapon [(int)EnemyWeaponType.FireHand_R].gameObject.SetActive (true);
                break;
            case SpawnList.Enemy_Skull_IceMage:
                Trans_enemyWeapon[(int)EnemyWeaponType.Skull_IceHand_L].gameObject.SetActive(true);
                Trans_enemyWeapon[(int)EnemyWeaponType.Skull_IceHand_R].gameObject.SetActive(true);
                break;
            case SpawnList.Enemy_Skull_PoisonMage:
                Trans_enemyWeapon[(int)EnemyWeaponType.Skull_PoisonHand_L].gameObject.SetActive(true);
                Trans_enemyWeapon[(int)EnemyWeaponType.Skull_PoisonHand_R].gameObject.SetActive(true);
                break;
        }
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 9f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(true);
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 9f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(true);
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 9f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Replaces the animator's f_EClass, set in Init_EnemyItemSetting, with the class value minus
    /// one; an enum value of 2 becomes 1. Range, delay and items match the plain skull setup.
    /// </summary>
    void Init_EnemyItemSetting_Sword()
    {
		Trans_enemyWeapon [(int)EnemyWeaponType.Skull_Sword].gameObject.SetActive (true);

        Anim_anim.SetFloat("f_EClass", (int)EClass_Type - 1f);

        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(false);
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(true);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Skull_Wand, with the same 9-unit range, delay and items as the skull mage.
    /// </summary>
    void Init_EnemyItemSetting_MageStaff()
    {
		Trans_enemyWeapon [(int)EnemyWeaponType.Skull_Wand].gameObject.SetActive (true);
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 9f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(true);
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 9f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(true);
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 9f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Half scale with a trigger collider of size height 4 in local units, so its world height is 4
    /// × 0.5 = 2, the same as the default body. No weapon and no items. It sets no f_moveDelayTime,
    /// and Move_SkullBomb never waits on it.
    /// </summary>
    void Init_EnemyItemSetting_Bomb()
    {
        Trans_this.localScale = Vector3.one * 0.5f;
		Collider_this.isTrigger		= true;
        Collider_this.center        = Y(2f);
        Collider_this.size          = XYZ(1.2f, 4f, 0.2f);
        f_attackDistance = 1.1f;
        foreach (GameObject loopItem in GObj_enemyItem)
        {
            if (loopItem != null)
            {
                loopItem.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Hand_R, plus Bow_L for Enemy_Orc_TypeB. Easy hides all items and attacks from 1.5; Hard
    /// shows every item and attacks from 2. Normal switches on only the shirt and left shoulder and
    /// switches off the boots, leaving the other five items as they were before this spawn.
    /// </summary>
    void Init_EnemyItemSetting_Orc()
    {
        Trans_enemyWeapon[(int)EnemyWeaponType.Hand_R].gameObject.SetActive(true);
		if (SpawnType == SpawnList.Enemy_Orc_TypeB)
			Trans_enemyWeapon[(int)EnemyWeaponType.Bow_L].gameObject.SetActive(true);
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 1.5f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 2f;
                f_moveDelayTime = 0.5f;
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(false);
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 2f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(true);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Orc_Mace with a 2-unit range at every class; the item handling matches
    /// Init_EnemyItemSetting_Orc.
    /// </summary>
    void Init_EnemyItemSetting_OrcMace()
    {
		Trans_enemyWeapon [(int)EnemyWeaponType.Orc_Mace].gameObject.SetActive (true);
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 2f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 2f;
                f_moveDelayTime = 0.5f;
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(false);
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 2f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(true);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Orc_Axe with a 2-unit range at every class; the item handling matches
    /// Init_EnemyItemSetting_Orc.
    /// </summary>
    void Init_EnemyItemSetting_OrcAxe()
    {
		Trans_enemyWeapon [(int)EnemyWeaponType.Orc_Axe].gameObject.SetActive (true);
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 2f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 2f;
                f_moveDelayTime = 0.5f;
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(false);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(false);
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 2f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(true);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Shows the element effect for the mage variant, always with Orc_Wand, and sets a 9-unit range
    /// and a 1.333333 s delay. Easy hides all items. Normal adds gloves, and Hard adds gloves,
    /// boots and shirt, switching nothing off.
    /// </summary>
    void Init_EnemyItemSetting_OrcMage()
    {
        switch (SpawnType)
        {
			case SpawnList.Enemy_Orc_Mage:
				Trans_enemyWeapon [(int)EnemyWeaponType.Orc_FireEffect].gameObject.SetActive (true);
				break;
			case SpawnList.Enemy_Orc_IceMage:
				Trans_enemyWeapon [(int)EnemyWeaponType.Orc_IceEffect].gameObject.SetActive (true);
				break;
			case SpawnList.Enemy_Orc_PoisonMage:
				Trans_enemyWeapon [(int)EnemyWeaponType.Orc_PoisonEffect].gameObject.SetActive (true);
				break;
        }
		Trans_enemyWeapon [(int)EnemyWeaponType.Orc_Wand].gameObject.SetActive (true);
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 9f;
                f_moveDelayTime = 1.333333f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 9f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(true);
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 9f;
                f_moveDelayTime = 1.333333f;
                GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(true);
                GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Orc_Wand only, with identical settings and no items for every class.
    /// </summary>
    void Init_EnemyItemSetting_OrcMageStaff()
    {
		Trans_enemyWeapon [(int)EnemyWeaponType.Orc_Wand].gameObject.SetActive (true);
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
            case EnemyClass.EClass_Normal:
            case EnemyClass.EClass_Hard:
                f_attackDistance = 9f;
                f_moveDelayTime = 1.333333f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Hand_R, a 1.2 range, a 0.5 s delay and no items for all three zombie types and every class.
    /// </summary>
    void Init_EnemyItemSetting_Zombie()
    {
        Trans_enemyWeapon[(int)EnemyWeaponType.Hand_R].gameObject.SetActive(true);
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
            case EnemyClass.EClass_Normal:
            case EnemyClass.EClass_Hard:
                f_attackDistance = 1.2f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Skull_Wand, a 1.1 range and no items at every class; the attack itself is the poison object
    /// from EnemyAttacks.
    /// </summary>
    void Init_EnemyItemSetting_SkullPoison()
    {
        Trans_enemyWeapon[(int)EnemyWeaponType.Skull_Wand].gameObject.SetActive(true);
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Both Hand_R and Mummy_Hand_L, with a 1.1 range and no items at every class.
    /// </summary>
    void Init_EnemyItemSetting_Mummy()
    {
        Trans_enemyWeapon[(int)EnemyWeaponType.Hand_R].gameObject.SetActive(true);
        Trans_enemyWeapon[(int)EnemyWeaponType.Mummy_Hand_L].gameObject.SetActive(true);
        switch (EClass_Type)
        {
            case EnemyClass.EClass_Easy:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
            case EnemyClass.EClass_Normal:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
            case EnemyClass.EClass_Hard:
                f_attackDistance = 1.1f;
                f_moveDelayTime = 0.5f;
                foreach (GameObject loopItem in GObj_enemyItem)
                {
                    if (loopItem != null)
                    {
                        loopItem.SetActive(false);
                    }
                }
                break;
        }
    }
	/// <summary>
	/// Spear with a 2.5 range for every class; the items follow the skull pattern.
	/// </summary>
	void Init_EnemyItemSetting_SkullSpear()
	{
		Trans_enemyWeapon[(int)EnemyWeaponType.Spear].gameObject.SetActive(true);
		switch (EClass_Type)
		{
			case EnemyClass.EClass_Easy:
				f_attackDistance = 2.5f;
				f_moveDelayTime = 0.5f;
				foreach (GameObject loopItem in GObj_enemyItem)
				{
					if (loopItem != null)
					{
						loopItem.SetActive(false);
					}
				}
				break;
			case EnemyClass.EClass_Normal:
				f_attackDistance = 2.5f;
				f_moveDelayTime = 0.5f;
				GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(false);
				break;
			case EnemyClass.EClass_Hard:
				f_attackDistance = 2.5f;
				f_moveDelayTime = 0.5f;
				foreach (GameObject loopItem in GObj_enemyItem)
				{
					if (loopItem != null)
					{
						loopItem.SetActive(true);
					}
				}
				break;
		}
	}
	/// <summary>
	/// The same Spear entry as the skull spearman, with the orc ranges and item pattern.
	/// </summary>
	void Init_EnemyItemSetting_OrcSpear()
	{		
		Trans_enemyWeapon[(int)EnemyWeaponType.Spear].gameObject.SetActive(true);
		switch (EClass_Type)
		{
			case EnemyClass.EClass_Easy:
				f_attackDistance = 1.5f;
				f_moveDelayTime = 0.5f;
				foreach (GameObject loopItem in GObj_enemyItem)
				{
					if (loopItem != null)
					{
						loopItem.SetActive(false);
					}
				}
				break;
			case EnemyClass.EClass_Normal:
				f_attackDistance = 2f;
				f_moveDelayTime = 0.5f;
				GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(false);
				break;
			case EnemyClass.EClass_Hard:
				f_attackDistance = 2f;
				f_moveDelayTime = 0.5f;
				foreach (GameObject loopItem in GObj_enemyItem)
				{
					if (loopItem != null)
					{
						loopItem.SetActive(true);
					}
				}
				break;
		}
	}
	/// <summary>
	/// The base Orc_SpearMage part plus the matching element part. It attacks from 9 units but uses
	/// the 0.5 s melee delay and the orc item pattern.
	/// </summary>
	void Init_EnemyItemSetting_OrcSpear_Ice_Poison()
	{
        Trans_enemyWeapon[(int)EnemyWeaponType.Orc_SpearMage].gameObject.SetActive(true);
        switch (SpawnType)
		{
			case SpawnList.Enemy_Orc_SpearMage_Ice:
				Trans_enemyWeapon[(int)EnemyWeaponType.Orc_SpearMageIce].gameObject.SetActive(true);
				break;
			case SpawnList.Enemy_Orc_SpearMage_Poison:
				Trans_enemyWeapon[(int)EnemyWeaponType.Orc_SpearMagePoison].gameObject.SetActive(true);

				break;
		}
		switch (EClass_Type)
		{
			case EnemyClass.EClass_Easy:
				f_attackDistance = 9f;
				f_moveDelayTime = 0.5f;
				foreach (GameObject loopItem in GObj_enemyItem)
				{
					if (loopItem != null)
					{
						loopItem.SetActive(false);
					}
				}
				break;
			case EnemyClass.EClass_Normal:
				f_attackDistance = 9f;
				f_moveDelayTime = 0.5f;
				GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(false);
				break;
			case EnemyClass.EClass_Hard:
				f_attackDistance = 9f;
				f_moveDelayTime = 0.5f;
				foreach (GameObject loopItem in GObj_enemyItem)
				{
					if (loopItem != null)
					{
						loopItem.SetActive(true);
					}
				}
				break;
		}
	}
	/// <summary>
	/// Turns on the shield layer, with its HP from UIManager.EnemyShieldHP, and shows ShieldSword
	/// and Shield. Because Shield is active, Init_EnemyWeaponMaterial includes its material. Range
	/// and items follow the skull pattern.
	/// </summary>
	void Init_EnemyItemSetting_SkullShielder()
	{
		is_shield								= true;
		f_shieldHP 								= CS_uiManager.EnemyShieldHP(SpawnType, EClass_Type);
		Trans_enemyWeapon [(int)EnemyWeaponType.ShieldSword].gameObject.SetActive (true);
		Trans_enemyWeapon [(int)EnemyWeaponType.Shield].gameObject.SetActive (true);


		switch (EClass_Type)
		{
			case EnemyClass.EClass_Easy:
				f_attackDistance = 1.1f;
				f_moveDelayTime = 0.5f;
				foreach (GameObject loopItem in GObj_enemyItem)
				{
					if (loopItem != null)
					{
						loopItem.SetActive(false);
					}
				}
				break;
			case EnemyClass.EClass_Normal:
				f_attackDistance = 1.1f;
				f_moveDelayTime = 0.5f;
				GObj_enemyItem[(int)EnemyItemType.Helmet].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Pants].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Shoulder_R].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Glove_L].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.Glove_R].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(false);
				break;
			case EnemyClass.EClass_Hard:
				f_attackDistance = 1.1f;
				f_moveDelayTime = 0.5f;
				foreach (GameObject loopItem in GObj_enemyItem)
				{
					if (loopItem != null)
					{
						loopItem.SetActive(true);
					}
				}
				break;
		}
	}
	/// <summary>
	/// The same shield layer and weapons as the skull shielder, with the orc ranges and item
	/// pattern.
	/// </summary>
	void Init_EnemyItemSetting_OrcShielder()
	{
		is_shield								= true;
		f_shieldHP 								= CS_uiManager.EnemyShieldHP(SpawnType, EClass_Type);
		Trans_enemyWeapon [(int)EnemyWeaponType.ShieldSword].gameObject.SetActive (true);
		Trans_enemyWeapon [(int)EnemyWeaponType.Shield].gameObject.SetActive (true);

		switch (EClass_Type)
		{
			case EnemyClass.EClass_Easy:
				f_attackDistance = 1.5f;
				f_moveDelayTime = 0.5f;
				foreach (GameObject loopItem in GObj_enemyItem)
				{
					if (loopItem != null)
					{
						loopItem.SetActive(false);
					}
				}
				break;
			case EnemyClass.EClass_Normal:
				f_attackDistance = 2f;
				f_moveDelayTime = 0.5f;
				GObj_enemyItem[(int)EnemyItemType.TShirt].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Shoulder_L].SetActive(true);
				GObj_enemyItem[(int)EnemyItemType.Boots_L].SetActive(false);
				GObj_enemyItem[(int)EnemyItemType.Boots_R].SetActive(false);
				break;
			case EnemyClass.EClass_Hard:
				f_attackDistance = 2f;
				f_moveDelayTime = 0.5f;
				foreach (GameObject loopItem in GObj_enemyItem)
				{
					if (loopItem != null)
					{
						loopItem.SetActive(true);
					}
				}
				break;
		}
	}
	/// <summary>
	/// Hides every item first, then sets the range by class: 1.5 for Easy, 2 otherwise. The howl
	/// loop started here runs only because Order set is_search to true before calling the setup.
	/// </summary>
	void Init_EnemyItemSetting_MinorSpear()
	{
		Trans_enemyWeapon [(int)EnemyWeaponType.Minor_Spear].gameObject.SetActive (true);
		foreach (GameObject loopItem in GObj_enemyItem)
		{
			if (loopItem != null)
			{
				loopItem.SetActive(false);
			}
		}
		switch (EClass_Type)
		{
			case EnemyClass.EClass_Easy:
				f_attackDistance = 1.5f;
				f_moveDelayTime = 0.5f;
				break;
			case EnemyClass.EClass_Normal:
				f_attackDistance = 2f;
				f_moveDelayTime = 0.5f;
				break;
			case EnemyClass.EClass_Hard:
				f_attackDistance = 2f;
				f_moveDelayTime = 0.5f;
				break;
		}
		StartCoroutine (MinorSpear_Howling ());
	}
	/// <summary>
	/// Picks one interval from iRand(1, 4) per spawn and plays the howl sound each time that many
	/// seconds accumulate, until the enemy dies. An interval of 2 howls at about 2, 4 and 6 s.
	/// </summary>
	IEnumerator MinorSpear_Howling()
	{
		float _f_time 	= 0f;
		int _i_howlInterval	= iRand (1, 4);
		while (is_search) 
		{
			_f_time 		+= Time.deltaTime;
			yield return null;
			if (_f_time >= _i_howlInterval) 
			{
				_f_time		= 0f;
				CS_soundMaster.SoundCenter (Root_Common.AudioStateType.Effect_Enemy_Minotaur);
			}
		}
	}
	#endregion
}
