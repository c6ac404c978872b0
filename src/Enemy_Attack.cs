/*
 * Runs one pooled enemy projectile or hazard. Order places and aims it, picks its attack kind from
 * the GameObject name, sets the particle size and starts one motion or lifetime coroutine. Those
 * loops run while is_play is true, and a trigger hit on the player sends damage through UIManager
 * according to _EAT. RestItem clears is_play, parks the object far away and, one frame later,
 * hands it back to SpawnManager under _EAT. Order has to be called each time the object is reused,
 * because it is the only place that sets is_play to true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy_Attack : Root_Common 
{
	/// <summary>
	/// Spawner kind passed in by Order. It goes to every UIManager damage call, and the fireball
	/// sizing checks it for the orc mage.
	/// </summary>
	public SpawnList SpawnType;
	/// <summary>
	/// Attack kind set in Order from the object's name. It decides what a player hit does and is
	/// the key used to return the object to the pool.
	/// </summary>
	public SpawnList _EAT = SpawnList.Enemy_AttackType_Arrow;
	public EnemyClass EClass_Type;
	
	private Transform Trans_this;
	
	/// <summary>
	/// True from Order until RestItem_ begins. It keeps the movement loops running and lets player
	/// hits count.
	/// </summary>
	private bool is_play;

	/// <summary>
	/// Used only by the straight-line Move, in units per second.
	/// </summary>
	public float f_speed = 6f;

	private UIManager CS_uiMaster;
	private SpawnManager CS_spawnMaster;
	private PlayerControl CS_player;

	private ParticleSystem PSystem_this;
	private Rigidbody Rigidbody_this;

	void Awake () 
	{
		Trans_this = this.transform;

		if( CS_uiMaster == null )
		{
			CS_uiMaster = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
		}
		if( CS_spawnMaster == null )
		{
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
		}
		if( CS_player == null )
		{
			CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
		}
		if( PSystem_this == null )
		{
			PSystem_this = this.GetComponent<ParticleSystem>();
		}
	}

	void Start () 
	{
	
		
	}
	
	/*
	 * SpawnList _sType 	-	객체 (스킬) 종류
	 * 
	 * EnemyClass _eClass 	-	몬스터 레벨
	 * 
	 * Vector3 Vec3_startPos-	시작위치
	 * 
	 * float f_angle		-	방향 설정
	 * */
	public void Order( SpawnList _sType, EnemyClass _eClass, Vector3 Vec3_startPos, float f_angle )
	{
		// These repeat Awake's lookups, so Order still works if any of these fields is null when
		// it is called.
		if( Trans_this == null )
		{
			Trans_this = this.transform;
		}
		if( CS_uiMaster == null )
		{
			CS_uiMaster = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
		}
		if( CS_spawnMaster == null )
		{
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
		}
		if( CS_player == null )
		{
			CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
		}
		if( PSystem_this == null )
		{
			PSystem_this = this.GetComponent<ParticleSystem>();
		}
		
		SpawnType = _sType;
		EClass_Type = _eClass;
		Trans_this.position = Vec3_startPos;
		// Sets only the yaw, in degrees around world up. Pitch and roll are reset to zero.
		Trans_this.eulerAngles = Vector3.up * f_angle;
		
		is_play = true;
		
		// A name that matches no case leaves _EAT as it was and starts no coroutine.
		switch( this.gameObject.name )
		{
		case "Skull_mage_fire_FireBall":

			_EAT = SpawnList.Enemy_AttackType_FireBall;

			Enemy_FireBallTypeSize_Init();

			MoveType( 0f );
			break;

		case "Skull_archer_arrow":
			
			_EAT = SpawnList.Enemy_AttackType_Arrow;

			MoveType( 0f );
			break;

		case "Poison_trap":

			_EAT = SpawnList.Enemy_PoisonTrap;

			StartCoroutine( PoisonTrap() );
			break;

		case "Enemy_Attack_Poison":

			_EAT = SpawnList.Enemy_AttackType_Poison;

			StartCoroutine( PoisonJet_Attack() );
			break;

		case "Enemy_DarkWall":

			_EAT = SpawnList.EnemyBoss_DarkWall; 

			StartCoroutine( BossWall() );
			break;

		case "Enemy_DarkBall":
			
			_EAT = SpawnList.EnemyBoss_DarkBall; 

			PSystem_this.startSize = 1.5f;
			// A value of 25 makes the dark ball home in on the player in about one spawn out of
			// four.
			MoveType( 25f );
			break;

		case "IceBall_Enemy":

			_EAT = SpawnList.Enemy_AttackType_IceBall; 

			Enemy_IcePoisonBallTypeSize_Init();

			MoveType( 100f );
			break;

		case "PoisonBall":
			

			_EAT = SpawnList.Enemy_AttackType_PoisonBall; 
			
			Enemy_IcePoisonBallTypeSize_Init();
			
			MoveType( 100f );
			break;

		case "arrow_ice":
			
			_EAT = SpawnList.Enemy_AttackType_IceArrow; 
			
			MoveType( 0f );
			break;

		case "arrow_poison":
			
			_EAT = SpawnList.Enemy_AttackType_PoisonArrow; 
			
			MoveType( 0f );
			break;

		case "Spear_ice":
			
			_EAT = SpawnList.Enemy_AttackType_IceSpear; 
			
			MoveType( 0f );
			break;

		case "Spear_poison":
			
			_EAT = SpawnList.Enemy_AttackType_PoisonSpear; 
			
			MoveType( 0f );
			break;
		}
	}

	/// <summary>
	/// 100 always homes, 0 always flies straight; otherwise it homes when a 0-100 roll falls below
	/// the value, so 25 homes about 25% of the time.
	/// </summary>
	private void MoveType( float f_percent )
	{
		if( f_percent == 100f )
		{
			StartCoroutine( Move_HomingMissile() );
		}
		else if( f_percent == 0f )
		{
			StartCoroutine( Move() );
		}
		else
		{
			if( fRand( 0f, 100f ) < f_percent )
				StartCoroutine( Move_HomingMissile() );
			else
				StartCoroutine( Move() );
		}
	}

	private void Enemy_FireBallTypeSize_Init()
	{
		// Easy keeps 0.2. For example, Normal gives 0.4, and on an Enemy_Orc_Mage spawn that
		// becomes 0.4 × 1.5 = 0.6; Hard on the same spawn gives 0.975.
		float _f_startSize = 0.2f;
		
		switch( EClass_Type )
		{
		case EnemyClass.EClass_Easy:
			
			break;
		
		case EnemyClass.EClass_Normal:
			
			_f_startSize = 0.4f;
			
			break;
		
		case EnemyClass.EClass_Hard:
			
			_f_startSize = 0.65f;
			
			break;
		}

		if( SpawnType == SpawnList.Enemy_Orc_Mage )
			_f_startSize = _f_startSize * 1.5f;

		PSystem_this.startSize = _f_startSize;
	}

	private void Enemy_IcePoisonBallTypeSize_Init()
	{
		// Easy, or any class not listed, keeps 0.35. Unlike the fireball, there is no orc mage
		// scaling here.
		float _f_startSize = 0.35f;
		
		switch( EClass_Type )
		{
		case EnemyClass.EClass_Easy:
			
			break;
			
		case EnemyClass.EClass_Normal:
			
			_f_startSize = 0.45f;
			
			break;
			
		case EnemyClass.EClass_Hard:
			
			_f_startSize = 0.55f;
			
			break;
		}

		PSystem_this.startSize = _f_startSize;
	}

	private IEnumerator BossWall()
	{
		// The wall stays for about 11 seconds, counted with summed deltaTime, and then goes back
		// to the pool.
		float _f_time = 11;

		while( _f_time > 0f)
		{
			_f_time -= Time.deltaTime;
			yield return null;
		}

		RestItem();
	}

	private IEnumerator PoisonTrap()
	{
		float _f_time = 5f;
		
		while( _f_time > 0f)
		{
			_f_time -= Time.deltaTime;
			yield return null;
		}
		
		RestItem();
	}

	private IEnumerator PoisonJet_Attack()
	{
		float _f_time = 0.5f;
		
		while( _f_time > 0f)
		{
			_f_time -= Time.deltaTime;
			yield return null;
		}
		
		RestItem();
	}
	
	/// <summary>
	/// Has no time limit and ends only when is_play turns false. The turn is capped at 3 degrees
	/// per frame, not per second, so how fast it turns depends on the frame rate.
	/// </summary>
	private IEnumerator Move_HomingMissile()
	{
		if( Rigidbody_this == null )
		{
			Rigidbody_this = this.GetComponent<Rigidbody>();
		}

		float _f_velocidade = 5f;
		float _f_torque = 3f;

		Quaternion targetRotation = Quaternion.identity;
		Vector3 _Vec3_targetPos = CS_player.transform.position;

		while( is_play )
		{
			// Velocity follows the current forward before the rotation step, so each new heading
			// takes effect on the next frame.
			Rigidbody_this.velocity = Trans_this.forward * _f_velocidade;
			
			// Aims 0.5 above the player's position, which is read again every frame.
			_Vec3_targetPos = CS_player.transform.position + Vector3.up * 0.5f;
			
			targetRotation = Quaternion.LookRotation( _Vec3_targetPos - Trans_this.position);

			Rigidbody_this.MoveRotation( Quaternion.RotateTowards (Trans_this.rotation, targetRotation, _f_torque));
			
			yield return null;
		}
		
		yield return null;
	}
	
	private IEnumerator Move()
	{
		// At the default f_speed of 6 this flies about 30 units before ending. The time check
		// comes after the yield, so at least one step is always taken.
		float _f_time = 5.0f;
		
		while( is_play )
		{
			_f_time -= Time.deltaTime;
			
			Trans_this.Translate(Vector3.forward * f_speed * Time.deltaTime);
			
			yield return null;
			
			if( _f_time <= 0f )
			{
				break;
			}
		}
		
		RestItem();
	}
	
	void OnTriggerEnter( Collider other )
	{
		// Hits count only while is_play is true, so an object already being returned cannot deal
		// damage again.
		if( is_play && other.CompareTag("Player_") ) 
		{
			switch( _EAT )
			{
				case SpawnList.Enemy_PoisonTrap :

					// The trap deals damage on every player entry and stays in place until its own
					// timer ends.
					CS_uiMaster.EnemyPoisonTrapDamage( SpawnType, EClass_Type );

				break;

				case SpawnList.Enemy_AttackType_PoisonBall :
				case SpawnList.Enemy_AttackType_PoisonArrow :
				case SpawnList.Enemy_AttackType_PoisonSpear :

					CS_uiMaster.EnemyPoisonTrapDamage( SpawnType, EClass_Type );
					RestItem();

				break;

				case SpawnList.Enemy_AttackType_IceBall :
				case SpawnList.Enemy_AttackType_IceArrow :
				case SpawnList.Enemy_AttackType_IceSpear :

					CS_uiMaster.EnemyDamage( SpawnType, EClass_Type );
					RestItem();

					// Ice attacks also slow the player after dealing damage.
					CS_player.IceAttack_Slow();

				break;

				case SpawnList.EnemyBoss_DarkWall :
					// The dark wall deals damage but is not returned here; its 11-second timer
					// removes it.
					CS_uiMaster.EnemyDamage( SpawnType, EClass_Type );
				break;

				default :

					CS_uiMaster.EnemyDamage( SpawnType, EClass_Type );
					RestItem();
					
				break;
			}
		}
		else if( other.CompareTag("EnemyAttack") )
		{
			// Enemy attacks, player skills, enemies and spawn areas are ignored, so the object
			// passes through them.
			return;
		}
		else if( other.CompareTag("PlayerSkill") )
		{
			return;
		}
		else if( other.CompareTag("Enemy") )
		{
			return;
		}
		else if( other.CompareTag("SpawnArea") )
		{
			return;
		}
		else if( other.CompareTag("Untagged") )
		{
			// Touching an untagged collider ends the attack.
			RestItem();
		}
	}

	public void RestItem() 
	{
		StartCoroutine( RestItem_());
	}
	
	private IEnumerator RestItem_()
	{
		// Clearing this first stops the movement loops and blocks further hits before the object
		// is moved.
		is_play = false;

		// Parks the object at (500, 500, 500) and waits one frame before handing it to
		// SpawnManager under _EAT.
		Trans_this.position = Vector3.one * 500f;
		
		yield return null;

		CS_spawnMaster.RestItem( _EAT, this.gameObject );
	}





	#region 독트랩 공격 ( Package Boss )

	/// <summary>
	/// 보스 전용 정신 데미지 공격
	/// </summary>
	public void PlayerHit_PoisonJet()
	{
		// Deals damage without returning the object to the pool.
		CS_uiMaster.EnemyDamage( SpawnType, EClass_Type );
	}

	#endregion
}
