/*
 * Keeps one object pool per spawnable prefab: enemies, enemy projectiles, traps, bosses, drops and
 * effects. Awake builds all the pools and OnApplicationQuit disposes them. The Spawn-family
 * methods switch on a SpawnList value to pick a pool and take an object from it with Newitem. When
 * an object comes back, they pass the start data to that object's own Order or Order_Event
 * component method. Objects go back through RestItem, whose SpawnList value must map to the same
 * pool they came from, and AllClear clears every pool at once.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Each Transform field is a prefab whose GameObject becomes the template for the Memory_Pool
/// declared next to it. The Transform fields must be set before Awake runs. The public pool fields
/// are replaced in Awake, whatever they held before.
/// </summary>
public class SpawnManager : Root_Common {
	public Transform			Trans_hitFire;
	/// <summary>
	/// Unlike the other pools this one is private, so outside code reaches the hit effect only
	/// through Spawn with SpawnList.Hit_Fire and through RestItem.
	/// </summary>
	private Memory_Pool			Pool_hitFire;

	public Transform 			Trans_enemy;
	/// <summary>
	/// Shared by every Skull-family enemy and Enemy_Mummy. The spawned object's Enemy_NavMeshMove
	/// receives the specific SpawnList value, so one prefab serves all of these variants.
	/// </summary>
	public Memory_Pool			Pool_enemy;

	public Transform 			Trans_enemy_Archer_Arrow;
	public Memory_Pool			Pool_enemy_Archer_Arrow;
	public Transform 			Trans_enemy_Archer_Arrow_Ice;
	public Memory_Pool			Pool_enemy_Archer_Arrow_Ice;
	
	public Transform 			Trans_enemy_Archer_Arrow_Poison;
	public Memory_Pool			Pool_enemy_Archer_Arrow_Poison;
	
	public Transform 			Trans_enemy_Mage_FireBall;
	public Memory_Pool			Pool_enemy_Mage_FireBall;

	public Transform 			Trans_enemy_Mage_IceBall;
	public Memory_Pool			Pool_enemy_Mage_IceBall;

	public Transform 			Trans_enemy_Mage_PoisonBall;
	public Memory_Pool			Pool_enemy_Mage_PoisonBall;
	
	public Transform 			Trans_enemy_Attack_Poison;
	public Memory_Pool			Pool_enemy_Attack_Poison;

	public Transform 			Trans_enemy_Orc_TypeA;
	/// <summary>
	/// Despite the TypeA name, this pool serves every Orc variant listed in Spawn, including TypeB,
	/// the mages, the spears and the shielder.
	/// </summary>
	public Memory_Pool			Pool_enemy_Orc_TypeA;

	public Transform 			Trans_enemy_Zombie_TypeA;
	/// <summary>
	/// Serves Zombie TypeA, TypeB and TypeC alike; the variant is passed on to Order rather than
	/// picked by pool.
	/// </summary>
	public Memory_Pool			Pool_enemy_Zombie_TypeA;

	public Transform			Trans_dropItemBox;
	public Memory_Pool			Pool_dropItemBox;

	public Transform			Trans_enemy_Trap_UpDown;
	public Memory_Pool			Pool_enemy_Trap_UpDown;

	public Transform			Trans_enemy_PoisonTrap;
	public Memory_Pool			Pool_enemy_PoisonTrap;

	public Transform			Trans_item_Gold;
	public Memory_Pool			Pool_item_Gold;

	public Transform			Trans_enemyBossKnight;
	public Memory_Pool			Pool_enemyBossKnight;

	public Transform			Trans_enemyBoss_DarkWall;
	public Memory_Pool			Pool_enemyBoss_DarkWall;

	public Transform			Trans_enemyBoss_DarkBall;
	public Memory_Pool			Pool_enemyBoss_DarkBall;

	public Transform			Trans_bossDropItemBox_Normal;
	public Memory_Pool			Pool_bossDropItemBox_Normal;
	public Transform			Trans_bossDropItemBox_Rare;
	public Memory_Pool			Pool_bossDropItemBox_Rare;
	public Transform			Trans_bossDropItemBox_Epic;
	public Memory_Pool			Pool_bossDropItemBox_Epic;

	public Transform			Trans_enemySpawnEffect;
	public Memory_Pool			Pool_enemySpawnEffect;

	public Transform			Trans_enemyMPS;
	/// <summary>
	/// Built from Trans_enemyMPS; despite the differing names, this is the pool behind
	/// Spawn_MagicProtecShield.
	/// </summary>
	public Memory_Pool			Pool_enemy_MPS;

	public Transform	Trans_dropPotion;
	public Memory_Pool	Pool_dropPotion;
	
	public Transform			Trans_spearIce;
	public Memory_Pool			Pool_spearIce;
	
	public Transform			Trans_spearPoison;
	public Memory_Pool			Pool_spearPoison;
	
	public Transform			Trans_MinotaurSpear;
	/// <summary>
	/// Serves the Enemy_Minotaur_Spear enemy, which is driven by Enemy_NavMeshMove. It is separate
	/// from the spear projectile pools Pool_spearIce and Pool_spearPoison.
	/// </summary>
	public Memory_Pool			Pool_MinotaurSpear;

	/// <summary>
	/// Cached in Awake and passed as the third argument of every Create call.
	/// </summary>
	private Transform			Trans_this;

	void Awake () {
		Trans_this = transform;

		// Each Create gets the prefab's GameObject, a count (300 here) and Trans_this. A null
		// Trans_* field throws at its .gameObject access and leaves every later pool in this
		// method uncreated. Spawn and RestItem calls for those types then fail on a null pool.
		Pool_enemy = new Memory_Pool();
		Pool_enemy.Create(Trans_enemy.gameObject, 300, Trans_this);

		Pool_enemy_Archer_Arrow = new Memory_Pool();	
		// The projectile, poison trap and boss-attack pools also pass the prefab's name as a
		// fourth argument; the other pools use the three-argument form.
		Pool_enemy_Archer_Arrow.Create(Trans_enemy_Archer_Arrow.gameObject, 50, Trans_this, Trans_enemy_Archer_Arrow.name);

		Pool_enemy_Archer_Arrow_Ice = new Memory_Pool();	
		Pool_enemy_Archer_Arrow_Ice.Create(Trans_enemy_Archer_Arrow_Ice.gameObject, 50, Trans_this, Trans_enemy_Archer_Arrow_Ice.name);

		Pool_enemy_Archer_Arrow_Poison = new Memory_Pool();	
		Pool_enemy_Archer_Arrow_Poison.Create(Trans_enemy_Archer_Arrow_Poison.gameObject, 50, Trans_this, Trans_enemy_Archer_Arrow_Poison.name);
		
		Pool_enemy_Mage_FireBall = new Memory_Pool();
		Pool_enemy_Mage_FireBall.Create(Trans_enemy_Mage_FireBall.gameObject, 50, Trans_this, Trans_enemy_Mage_FireBall.name);

		Pool_enemy_Mage_IceBall = new Memory_Pool();
		Pool_enemy_Mage_IceBall.Create(Trans_enemy_Mage_IceBall.gameObject, 50, Trans_this, Trans_enemy_Mage_IceBall.name);
		
		Pool_enemy_Mage_PoisonBall = new Memory_Pool();
		Pool_enemy_Mage_PoisonBall.Create(Trans_enemy_Mage_PoisonBall.gameObject, 50, Trans_this, Trans_enemy_Mage_PoisonBall.name);
		
		Pool_enemy_Attack_Poison = new Memory_Pool();
		Pool_enemy_Attack_Poison.Create(Trans_enemy_Attack_Poison.gameObject, 50, Trans_this, Trans_enemy_Attack_Poison.name);

		Pool_hitFire = new Memory_Pool();
		Pool_hitFire.Create(Trans_hitFire.gameObject, 20, Trans_this);
		
		Pool_enemy_Orc_TypeA = new Memory_Pool();
		Pool_enemy_Orc_TypeA.Create(Trans_enemy_Orc_TypeA.gameObject, 200, Trans_this);

		Pool_enemy_Zombie_TypeA = new Memory_Pool();
		Pool_enemy_Zombie_TypeA.Create(Trans_enemy_Zombie_TypeA.gameObject, 200, Trans_this);

		Pool_dropItemBox = new Memory_Pool();
		Pool_dropItemBox.Create(Trans_dropItemBox.gameObject, 50, Trans_this);

		Pool_enemy_Trap_UpDown = new Memory_Pool();
		Pool_enemy_Trap_UpDown.Create(Trans_enemy_Trap_UpDown.gameObject, 10, Trans_this);

		Pool_enemy_PoisonTrap = new Memory_Pool();
		Pool_enemy_PoisonTrap.Create(Trans_enemy_PoisonTrap.gameObject, 20, Trans_this, Trans_enemy_PoisonTrap.name);

		Pool_item_Gold = new Memory_Pool();
		Pool_item_Gold.Create(Trans_item_Gold.gameObject, 50, Trans_this);

		Pool_enemyBossKnight = new Memory_Pool();
		// Created with a count of 1, the smallest in this method. Whenever Newitem yields null
		// here, Spawn skips the boss without reporting it.
		Pool_enemyBossKnight.Create(Trans_enemyBossKnight.gameObject, 1, Trans_this);

		Pool_enemyBoss_DarkBall = new Memory_Pool();
		Pool_enemyBoss_DarkBall.Create(Trans_enemyBoss_DarkBall.gameObject, 50, Trans_this, Trans_enemyBoss_DarkBall.name);

		Pool_enemyBoss_DarkWall = new Memory_Pool();
		Pool_enemyBoss_DarkWall.Create(Trans_enemyBoss_DarkWall.gameObject, 30, Trans_this, Trans_enemyBoss_DarkWall.name);
		

		Pool_bossDropItemBox_Normal = new Memory_Pool();
		Pool_bossDropItemBox_Normal.Create(Trans_bossDropItemBox_Normal.gameObject, 10, Trans_this);
		Pool_bossDropItemBox_Rare = new Memory_Pool();		
		Pool_bossDropItemBox_Rare.Create(Trans_bossDropItemBox_Rare.gameObject, 10, Trans_this);
		Pool_bossDropItemBox_Epic = new Memory_Pool();
		Pool_bossDropItemBox_Epic.Create(Trans_bossDropItemBox_Epic.gameObject, 10, Trans_this);

		Pool_enemySpawnEffect = new Memory_Pool();
		Pool_enemySpawnEffect.Create(Trans_enemySpawnEffect.gameObject, 70, Trans_this);

		Pool_enemy_MPS = new Memory_Pool();
		Pool_enemy_MPS.Create(Trans_enemyMPS.gameObject, 70, Trans_this);

		Pool_dropPotion = new Memory_Pool();
		Pool_dropPotion.Create(Trans_dropPotion.gameObject, 50, Trans_this);
		
		Pool_spearIce = new Memory_Pool();
		Pool_spearIce.Create(Trans_spearIce.gameObject, 50, Trans_this, Trans_spearIce.name);
		
		Pool_spearPoison = new Memory_Pool();
		Pool_spearPoison.Create(Trans_spearPoison.gameObject, 50, Trans_this, Trans_spearPoison.name);
		
		Pool_MinotaurSpear = new Memory_Pool();
		Pool_MinotaurSpear.Create(Trans_MinotaurSpear.gameObject, 200, Trans_this);
	}

	/// <summary>
	/// Disposes all 27 pools built in Awake. A pool added in Awake needs a matching Dispose here
	/// and a Clear in AllClear, or it is left out of both.
	/// </summary>
	void OnApplicationQuit() {
		Pool_hitFire.Dispose();
		Pool_enemy.Dispose();
		
		Pool_enemy_Archer_Arrow.Dispose();
		Pool_enemy_Archer_Arrow_Ice.Dispose();
		Pool_enemy_Archer_Arrow_Poison.Dispose();
		Pool_enemy_Mage_FireBall.Dispose();
		Pool_enemy_Mage_IceBall.Dispose();
		Pool_enemy_Mage_PoisonBall.Dispose();
		Pool_enemy_Attack_Poison.Dispose();
		Pool_enemy_Orc_TypeA.Dispose();
		Pool_enemy_Zombie_TypeA.Dispose();
		Pool_enemy_Trap_UpDown.Dispose();
		Pool_enemy_PoisonTrap.Dispose();
		Pool_dropItemBox.Dispose();
		Pool_item_Gold.Dispose();
		Pool_enemyBossKnight.Dispose();
		Pool_enemyBoss_DarkBall.Dispose();
		Pool_enemyBoss_DarkWall.Dispose();
		Pool_bossDropItemBox_Normal.Dispose();
		Pool_bossDropItemBox_Rare.Dispose();
		Pool_bossDropItemBox_Epic.Dispose();
		Pool_enemySpawnEffect.Dispose();
		Pool_enemy_MPS.Dispose();
		Pool_dropPotion.Dispose();
		Pool_spearIce.Dispose();
		Pool_spearPoison.Dispose();
		Pool_MinotaurSpear.Dispose();		
	}

	/// <summary>
	/// Runs as a coroutine. All 27 pools are cleared on the first MoveNext, and yield return null
	/// then ends it one frame later, so a caller that yields on it resumes only after that frame.
	/// Calling it as a plain method without StartCoroutine or MoveNext creates the enumerator but
	/// runs none of the body, so no pool is cleared.
	/// </summary>
	public IEnumerator AllClear() {
		Pool_enemy.Clear();
		Pool_enemy_Archer_Arrow.Clear();
		Pool_enemy_Archer_Arrow_Ice.Clear();
		Pool_enemy_Archer_Arrow_Poison.Clear();
		Pool_enemy_Mage_FireBall.Clear();
		Pool_enemy_Mage_IceBall.Clear();
		Pool_enemy_Mage_PoisonBall.Clear();
		Pool_enemy_Attack_Poison.Clear();
		Pool_hitFire.Clear();
		Pool_enemy_Orc_TypeA.Clear();
		Pool_enemy_Zombie_TypeA.Clear();
		Pool_enemy_Trap_UpDown.Clear();
		Pool_enemy_PoisonTrap.Clear();
		Pool_dropItemBox.Clear();
		Pool_item_Gold.Clear();
		Pool_enemyBossKnight.Clear();
		Pool_enemyBoss_DarkBall.Clear();
		Pool_enemyBoss_DarkWall.Clear();
		Pool_bossDropItemBox_Normal.Clear();
		Pool_bossDropItemBox_Rare.Clear();
		Pool_bossDropItemBox_Epic.Clear();		
		Pool_enemySpawnEffect.Clear();
		Pool_enemy_MPS.Clear();
		Pool_dropPotion.Clear();
		Pool_spearIce.Clear();
		Pool_spearPoison.Clear();
		Pool_MinotaurSpear.Clear();
		
		yield return null;
	}
	
	/// <summary>
	/// Spawns enemies, the hit effect, traps and the boss knight. Each case takes an object from
	/// its pool and calls Order on the matching component only if an object came back. A null from
	/// Newitem means nothing spawns, and the void return gives the caller no way to tell. Values
	/// not listed, such as the Enemy_AttackType_* projectiles, fall to default and only log.
	/// </summary>
	public void Spawn(SpawnList _spawnType, EnemyClass _EClassType, bool _is_stealth, Vector3 Vec3_startPos, float f_angle, bool is_lockedRoom = false, bool is_magicProtectshield = false) {
		GameObject GObj_Temp = null;
		
		switch(_spawnType) {
		case SpawnList.Hit_Fire:
			GObj_Temp = Pool_hitFire.Newitem();
			// HitEffect's Order takes only the position and angle; the enemy class, stealth and
			// room flags are not used for this case.
			if(GObj_Temp != null) GObj_Temp.GetComponent<HitEffect>().Order(Vec3_startPos, f_angle);
			break;

		case SpawnList.Enemy_Skull:
		case SpawnList.Enemy_Skull_Archar:
		case SpawnList.Enemy_Skull_Mage:
		case SpawnList.Enemy_Skull_Sword:
		case SpawnList.Enemy_Skull_MageStaff:
		case SpawnList.Enemy_Skull_Poison:
		case SpawnList.Enemy_Mummy:
		case SpawnList.Enemy_Skull_Bomb:
		case SpawnList.Enemy_Skull_Archar_Ice:
		case SpawnList.Enemy_Skull_Archar_Poison:
		case SpawnList.Enemy_Skull_IceMage:
		case SpawnList.Enemy_Skull_PoisonMage:
		case SpawnList.Enemy_Skull_Spear:		
		case SpawnList.Enemy_Skull_Shielder:		
			GObj_Temp = Pool_enemy.Newitem();
			// Passes _spawnType itself, so the one shared prefab is set up as the requested
			// variant, for example Enemy_Skull_IceMage.
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_NavMeshMove>().Order(_spawnType, _EClassType, _is_stealth, Vec3_startPos, f_angle, is_lockedRoom, is_magicProtectshield);
			break;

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
			GObj_Temp = Pool_enemy_Orc_TypeA.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_NavMeshMove>().Order(_spawnType, _EClassType, _is_stealth, Vec3_startPos, f_angle, is_lockedRoom, is_magicProtectshield);
			break;
		case SpawnList.Enemy_Zombie_TypeA:
		case SpawnList.Enemy_Zombie_TypeB:
		case SpawnList.Enemy_Zombie_TypeC:
			GObj_Temp = Pool_enemy_Zombie_TypeA.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_NavMeshMove>().Order(_spawnType, _EClassType, _is_stealth, Vec3_startPos, f_angle, is_lockedRoom, is_magicProtectshield);
			break;

		case SpawnList.Enemy_Trap_UpDown:
			GObj_Temp = Pool_enemy_Trap_UpDown.Newitem();
			// The Enemy_Trap component sits on the pooled object's first child, not on its root,
			// and its Order takes no arguments. GetChild(0) throws if the prefab has no children.
			if(GObj_Temp != null) GObj_Temp.transform.GetChild(0).GetComponent<Enemy_Trap>().Order();
			break;
			
		case SpawnList.Enemy_PoisonTrap:
			GObj_Temp = Pool_enemy_PoisonTrap.Newitem();
			// The poison trap goes through Enemy_Attack like the projectiles: it gets the type,
			// class, position and angle, but no stealth, locked-room or shield flags.
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnType, _EClassType, Vec3_startPos, f_angle);
			break;

		case SpawnList.Enemy_BossKnight:
			GObj_Temp = Pool_enemyBossKnight.Newitem();
			// The boss receives is_lockedRoom but neither _is_stealth nor is_magicProtectshield.
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Boss_knight>().Order(_spawnType, _EClassType, Vec3_startPos, f_angle, is_lockedRoom);
			break;
		case SpawnList.Enemy_Minotaur_Spear:
			GObj_Temp = Pool_MinotaurSpear.Newitem();
			// Uses the same Enemy_NavMeshMove Order call as the regular enemies, only drawn from
			// its own pool.
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_NavMeshMove>().Order(_spawnType, _EClassType, _is_stealth, Vec3_startPos, f_angle, is_lockedRoom, is_magicProtectshield);			
			break;
			
		default:
			Debug.Log("not used.");
			break;	
		}
	}


	/// <summary>
	/// Spawns enemy attacks. _spawnType only picks the pool, while Order receives
	/// _spawnTypeOrignal. For example, Enemy_AttackType_IceArrow picks the ice-arrow pool, and if
	/// the caller passes Enemy_Skull_Archar_Ice as the original, that value is what Order is told.
	/// There is no default, so any other _spawnType spawns nothing and logs nothing.
	/// </summary>
	public void Spawn(SpawnList _spawnType, SpawnList _spawnTypeOrignal, EnemyClass _EClassType, bool _is_stealth, Vector3 Vec3_startPos, float f_angle) {
		GameObject GObj_Temp = null;
		
		switch(_spawnType) {			
			
		case SpawnList.Enemy_AttackType_Arrow:
			GObj_Temp = Pool_enemy_Archer_Arrow.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;

		case SpawnList.Enemy_AttackType_IceArrow:
			GObj_Temp = Pool_enemy_Archer_Arrow_Ice.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;

		case SpawnList.Enemy_AttackType_PoisonArrow:
			GObj_Temp = Pool_enemy_Archer_Arrow_Poison.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;
			
			
		case SpawnList.Enemy_AttackType_FireBall:
			GObj_Temp = Pool_enemy_Mage_FireBall.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;
			
		case SpawnList.Enemy_AttackType_Poison:
			GObj_Temp = Pool_enemy_Attack_Poison.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;
			
		case SpawnList.EnemyBoss_DarkBall:
			GObj_Temp = Pool_enemyBoss_DarkBall.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;

		case SpawnList.EnemyBoss_DarkWall:
			GObj_Temp = Pool_enemyBoss_DarkWall.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;
		
		case SpawnList.Enemy_AttackType_IceBall:
			GObj_Temp = Pool_enemy_Mage_IceBall.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;

		case SpawnList.Enemy_AttackType_PoisonBall:
			GObj_Temp = Pool_enemy_Mage_PoisonBall.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;
		
		case SpawnList.Enemy_AttackType_IceSpear:
			GObj_Temp = Pool_spearIce.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;
			
		case SpawnList.Enemy_AttackType_PoisonSpear:
			GObj_Temp = Pool_spearPoison.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;
		}
	}		

	/// <summary>
	/// Returns the spawned object so the caller keeps a handle to it. Only Enemy_AttackType_Poison
	/// is handled. The result is null both for any other type and when the pool yields nothing, so
	/// callers must check for null.
	/// </summary>
	public GameObject Spawn_return_GObj(SpawnList _spawnType, SpawnList _spawnTypeOrignal, EnemyClass _EClassType, bool _is_stealth, Vector3 Vec3_startPos, float f_angle) {
		GameObject GObj_Temp = null;
			
		switch(_spawnType) {

		case SpawnList.Enemy_AttackType_Poison:
			GObj_Temp = Pool_enemy_Attack_Poison.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_Attack>().Order(_spawnTypeOrignal, _EClassType, Vec3_startPos, f_angle);
			break;	
			
		}		
		
		return GObj_Temp;
	}		
	

	/// <summary>
	/// Event form of the enemy Spawn. It calls Order_Event with f_moveAddSpeed where Spawn passes
	/// an angle, and adds is_event. It returns true only when an object was taken from a pool.
	/// False covers both a null from Newitem and a type outside this switch; Enemy_BossKnight, for
	/// example, is not handled here.
	/// </summary>
	public bool Spawn_return_BOOL(SpawnList _spawnType, EnemyClass _EClassType, bool _is_stealth, Vector3 Vec3_startPos, float f_moveAddSpeed, bool is_event, bool is_magicProtectshield = false) {
		GameObject GObj_Temp	= null;
		bool is_spawned			= true;
		
		switch(_spawnType) {
		
		case SpawnList.Enemy_Skull:
		case SpawnList.Enemy_Skull_Archar:
		case SpawnList.Enemy_Skull_Mage:
		case SpawnList.Enemy_Skull_Sword:
		case SpawnList.Enemy_Skull_MageStaff:
		case SpawnList.Enemy_Skull_Poison:
		case SpawnList.Enemy_Mummy:
		case SpawnList.Enemy_Skull_Bomb:
		case SpawnList.Enemy_Skull_Archar_Ice:
		case SpawnList.Enemy_Skull_Archar_Poison:
		case SpawnList.Enemy_Skull_IceMage:
		case SpawnList.Enemy_Skull_PoisonMage:
		case SpawnList.Enemy_Skull_Spear:		
		case SpawnList.Enemy_Skull_Shielder:		
			GObj_Temp = Pool_enemy.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_NavMeshMove>().Order_Event(_spawnType, _EClassType, _is_stealth, Vec3_startPos, f_moveAddSpeed, is_event, is_magicProtectshield);
			break;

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
			GObj_Temp = Pool_enemy_Orc_TypeA.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_NavMeshMove>().Order_Event(_spawnType, _EClassType, _is_stealth, Vec3_startPos, f_moveAddSpeed, is_event, is_magicProtectshield);
			break;
		case SpawnList.Enemy_Zombie_TypeA:
		case SpawnList.Enemy_Zombie_TypeB:	
		case SpawnList.Enemy_Zombie_TypeC:	
			GObj_Temp = Pool_enemy_Zombie_TypeA.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_NavMeshMove>().Order_Event(_spawnType, _EClassType, _is_stealth, Vec3_startPos, f_moveAddSpeed, is_event, is_magicProtectshield);
			break;
			
		case SpawnList.Enemy_Minotaur_Spear:
			GObj_Temp = Pool_MinotaurSpear.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Enemy_NavMeshMove>().Order_Event(_spawnType, _EClassType, _is_stealth, Vec3_startPos, f_moveAddSpeed, is_event, is_magicProtectshield);			
			break;				
		}
		
		// is_spawned starts true and is cleared only here, so success depends purely on whether
		// any case assigned an object.
		if(GObj_Temp == null) is_spawned = false;
		
		return is_spawned;
	}
	
	/// <summary>
	/// The switch admits only SpawnList.Gold, so any other value returns without spawning. i_gold
	/// and the position go straight to Gold_viewDelay.Order.
	/// </summary>
	public void Spawn_Gold(SpawnList _spawnType, int i_gold, Vector3 Vec3_pos) {
		GameObject GObj_Temp = null;
		
		switch(_spawnType) {
		case SpawnList.Gold:
			GObj_Temp = Pool_item_Gold.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<Gold_viewDelay>().Order(i_gold, Vec3_pos);
			break;
		}
	}

	/// <summary>
	/// Only SpawnList.DropItemBox spawns; the item type and grade are forwarded unchanged to
	/// DropItemBox.Order.
	/// </summary>
	public void Spawn_ItemBox(SpawnList _spawnType, Vector3 Vec3_pos, ItemType _type, ItemGrade _grade) {
		GameObject GObj_Temp = null;
		
		switch(_spawnType) {
		case SpawnList.DropItemBox:
			GObj_Temp = Pool_dropItemBox.Newitem();
			if(GObj_Temp != null) GObj_Temp.transform.GetComponent<DropItemBox>().Order(Vec3_pos, _type, _grade);			
			break;
		}
	}

	/// <summary>
	/// Picks one of three pools by the Normal, Rare or Epic value, and FixItemBox.Order also
	/// receives that same value. Any other SpawnList spawns nothing.
	/// </summary>
	public void Spwan_BossDrop(SpawnList _spawnType, Vector3 Vec3_pos) {
		GameObject GObj_Temp = null;
		
		switch(_spawnType) {
		case SpawnList.BossDropItemBox_Normal:
			GObj_Temp = Pool_bossDropItemBox_Normal.Newitem();
			if(GObj_Temp != null) GObj_Temp.transform.GetComponent<FixItemBox>().Order(_spawnType, Vec3_pos);
			break;
		case SpawnList.BossDropItemBox_Rare:
			GObj_Temp = Pool_bossDropItemBox_Rare.Newitem();
			if(GObj_Temp != null) GObj_Temp.transform.GetComponent<FixItemBox>().Order(_spawnType, Vec3_pos);
			break;
		case SpawnList.BossDropItemBox_Epic:
			GObj_Temp = Pool_bossDropItemBox_Epic.Newitem();
			if(GObj_Temp != null) GObj_Temp.transform.GetComponent<FixItemBox>().Order(_spawnType, Vec3_pos);
			break;
		}		
	}

	/// <summary>
	/// Returns the pooled object without calling any Order, so the caller sets it up itself and
	/// must handle null. It goes back through RestItem with SpawnList.Enemy_SpawnEffect.
	/// </summary>
	public GameObject SpawnEffect_GObj() {
		return Pool_enemySpawnEffect.Newitem();
	}
	
	/// <summary>
	/// Like SpawnEffect_GObj, this hands back a raw pooled object or null, to be returned later
	/// with SpawnList.Enemy_MagicProtectShield.
	/// </summary>
	public GameObject Spawn_MagicProtecShield() {
		return Pool_enemy_MPS.Newitem();
	}	


	/// <summary>
	/// There is no SpawnList switch: every call draws from the potion pool, and is_type passes
	/// untouched to DropPotion.Order.
	/// </summary>
	public void Spawn_DropPotion(bool is_type, Vector3 Vec3_pos) {
		GameObject GObj_Temp = null;
			
			GObj_Temp = Pool_dropPotion.Newitem();
			if(GObj_Temp != null) GObj_Temp.GetComponent<DropPotion>().Order(is_type, Vec3_pos);
	}

	/// <summary>
	/// Returns an object to the pool chosen by _type, which must map to the pool the object came
	/// from. For projectiles that means the Enemy_AttackType_* value. Passing the shooter's own
	/// type, such as Enemy_Skull_Archar, would route an arrow into Pool_enemy. The Skull, Orc and
	/// Zombie groups match Spawn's grouping. Values not listed only log, and the object goes to no
	/// pool.
	/// </summary>
	public void RestItem (SpawnList _type, GameObject GObj_item) {
		switch(_type) {
		case SpawnList.Hit_Fire:
			Pool_hitFire.RestItem(GObj_item);
			break;
		

		case SpawnList.Enemy_Skull:
		case SpawnList.Enemy_Skull_Archar:
		case SpawnList.Enemy_Skull_Mage:
		case SpawnList.Enemy_Skull_Sword:
		case SpawnList.Enemy_Skull_MageStaff:
		case SpawnList.Enemy_Skull_Poison:
		case SpawnList.Enemy_Mummy:
		case SpawnList.Enemy_Skull_Bomb:
		case SpawnList.Enemy_Skull_Archar_Ice:
		case SpawnList.Enemy_Skull_Archar_Poison:
		case SpawnList.Enemy_Skull_IceMage:
		case SpawnList.Enemy_Skull_PoisonMage:
		case SpawnList.Enemy_Skull_Spear:		
		case SpawnList.Enemy_Skull_Shielder:		
			Pool_enemy.RestItem(GObj_item);
			break;
		
		case SpawnList.Enemy_AttackType_Arrow:
			Pool_enemy_Archer_Arrow.RestItem(GObj_item);
			break;
			
		case SpawnList.Enemy_AttackType_IceArrow:
			Pool_enemy_Archer_Arrow_Ice.RestItem(GObj_item);
			break;
		
		case SpawnList.Enemy_AttackType_PoisonArrow:
			Pool_enemy_Archer_Arrow_Poison.RestItem(GObj_item);
			break;
			
		case SpawnList.Enemy_AttackType_FireBall:
			Pool_enemy_Mage_FireBall.RestItem(GObj_item);
			break;

		case SpawnList.Enemy_AttackType_IceBall:
			Pool_enemy_Mage_IceBall.RestItem(GObj_item);
			break;		
		
		case SpawnList.Enemy_AttackType_PoisonBall:
			Pool_enemy_Mage_PoisonBall.RestItem(GObj_item);
			break;		
		
		case SpawnList.Enemy_AttackType_Poison:
			Pool_enemy_Attack_Poison.RestItem(GObj_item);
			break;
		
		case SpawnList.DropItemBox:
			Pool_dropItemBox.RestItem(GObj_item);
			break;

		case SpawnList.Gold:
			Pool_item_Gold.RestItem(GObj_item);
			break;

		case SpawnList.Enemy_Trap_UpDown:
			Pool_enemy_Trap_UpDown.RestItem(GObj_item);
			break;

		case SpawnList.Enemy_PoisonTrap:
			Pool_enemy_PoisonTrap.RestItem(GObj_item);
			break;
			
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
			Pool_enemy_Orc_TypeA.RestItem(GObj_item);
			break;

		case SpawnList.Enemy_Zombie_TypeA:
		case SpawnList.Enemy_Zombie_TypeB:
		case SpawnList.Enemy_Zombie_TypeC:
			Pool_enemy_Zombie_TypeA.RestItem(GObj_item);
			break;		

		case SpawnList.Enemy_BossKnight:
			Pool_enemyBossKnight.RestItem(GObj_item);
			break;
			
		case SpawnList.EnemyBoss_DarkBall:
			Pool_enemyBoss_DarkBall.RestItem(GObj_item);
			break;
			
		case SpawnList.EnemyBoss_DarkWall:
			Pool_enemyBoss_DarkWall.RestItem(GObj_item);
			break;

		case SpawnList.BossDropItemBox_Normal:
			Pool_bossDropItemBox_Normal.RestItem(GObj_item);
			break;

		case SpawnList.BossDropItemBox_Rare:
			Pool_bossDropItemBox_Rare.RestItem(GObj_item);
			break;

		case SpawnList.BossDropItemBox_Epic:
			Pool_bossDropItemBox_Epic.RestItem(GObj_item);
			break;

		// The effect and shield objects come from SpawnEffect_GObj and Spawn_MagicProtecShield,
		// which take no SpawnList. Here these two values only route objects back to their pools.
		case SpawnList.Enemy_SpawnEffect:
			Pool_enemySpawnEffect.RestItem(GObj_item);
			break;

		case SpawnList.Enemy_MagicProtectShield:
			Pool_enemy_MPS.RestItem(GObj_item);
			break;

		case SpawnList.DropPotion:
			Pool_dropPotion.RestItem(GObj_item);
			break;
			
		case SpawnList.Enemy_AttackType_IceSpear:
			Pool_spearIce.RestItem(GObj_item);
			break;			

		case SpawnList.Enemy_AttackType_PoisonSpear:
			Pool_spearPoison.RestItem(GObj_item);
			break;

		// The Minotaur returns to its own pool, not to the ice or poison spear pools, despite the
		// shared Spear naming.
		case SpawnList.Enemy_Minotaur_Spear:
			Pool_MinotaurSpear.RestItem(GObj_item);
			break;
						
		default:
			Debug.Log("not used.");
			break;				
		}		
	}
}
