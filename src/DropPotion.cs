using UnityEngine;

/// <summary>
/// Pooled potion pickup; one prefab serves both colours by swapping the material texture.
/// </summary>
public class DropPotion : Root_Common
{
	public Texture[] Tex_type;										// 포션은 하나의 텍스쳐에 두가지 종류다.
	/// <summary>
	/// Reading .material gives this renderer its own material instance, so changing the texture
	/// does not recolour other potions.
	/// </summary>
	public Material Mat_this;										// 기본 0(빨강) = false, 1(파랑) = true

	public bool is_CurrentPotionType;								// 생성전에 알맞은 타입으로 임포트 할 것

	SpawnManager CS_spawnManager;
	UIManager CS_uiManager;

	int i_potionCount;												// 생성된 포션의 개수를 설정 합니다.


	void Awake()
	{
		if (Mat_this == null)
			Mat_this = GetComponent<MeshRenderer>().material;

		if (CS_uiManager == null)
			CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();

		if (CS_spawnManager == null)
			CS_spawnManager = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();


		i_potionCount = 1;
	}
	
	/// <summary>
	/// bool 타입 (true:파랑,false:빨강) 포션은 하나의 Prefab에서 낱개로 생성 됨
	/// ㄴ 필요한 타입별로 생성시 호출해서 쓰세요. ex) Prefab_potion.GetComponent<DropPotion>().Order(true, new Vector3(0f, 0f, 0f));
	/// </summary>
	public void Order(bool is_potionType, Vector3 Vec3_pos)
	{
		transform.position = Vec3_pos;
		is_CurrentPotionType = is_potionType;


		if (is_CurrentPotionType)
		{
			// Tex_type needs at least two entries: index 1 blue (true), index 0 red (false).
			Mat_this.mainTexture = Tex_type[1];
		}
		else
		{
			Mat_this.mainTexture = Tex_type[0];
		}
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player_"))
		{
			Rest_Item();


		}
	}

	
	void Rest_Item()
	{
		// True (blue) adds to the MP stock and false (red) to HP.
		if (is_CurrentPotionType)
		{
			CS_uiManager.PotionCenter(true, UIUpdateType.MP, i_potionCount);
		}
		else
		{
			CS_uiManager.PotionCenter(true, UIUpdateType.HP, i_potionCount);
		}

		

		CS_spawnManager.RestItem(SpawnList.DropPotion, this.gameObject);
	}
}
