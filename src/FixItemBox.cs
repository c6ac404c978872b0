/*
 * Placed treasure box that opens when the player touches it and pays out after one second. Awake
 * loads the kind, type and grade weights, using the defaults unless is_check_itemPercent_Fix keeps
 * the Inspector values, and copies them into arrays. For Big box types only, it then rolls the
 * contents at once with weighted picks; other types keep kind 0 and pay gold. Gold is split into
 * piles through the SpawnManager, while an item spawns a DropItemBox. Order reuses the box as a
 * pooled boss drop: it rerolls type and grade from fixed weights and returns the box to the pool
 * after the payout.
 */
using UnityEngine;
using System.Collections;

public class FixItemBox : Root_Common
{
	/// <summary>
	/// Each group of four maps to one animator f_type value in Init: Chest 0, Small 1, Big 2.
	/// </summary>
	public enum ItemBoxType
	{
		ItemBox_Chest_1,						// 스킬 그랩 씬 상자
		ItemBox_Chest_2,						// 스킬 그랩 씬 상자
		ItemBox_Chest_3,						// 스킬 그랩 씬 상자
		ItemBox_Chest_4,						// 스킬 그랩 씬 상자

		ItemBox_Small_1,						// 소형 상자 잡템
		ItemBox_Small_2,						// 소형 상자 잡템
		ItemBox_Small_3,						// 소형 상자 잡템
		ItemBox_Small_4,						// 소형 상자 잡템

		ItemBox_Big_1,							// 대형 상자 장비
		ItemBox_Big_2,							// 대형 상자 장비
		ItemBox_Big_3,							// 대형 상자 장비
		ItemBox_Big_4							// 대형 상자 장비
	}

	public ItemBoxType _type;

	public bool is_check_itemPercent_Fix;
	public int i_itemPercent_Gold;
	public int i_itemPercent_Potion;
	public int i_itemPercent_Item;
    public int i_itemPercent_Ring;
    public int i_itemPercent_Staff;
    public int i_itemPercent_Amulet;
    public int i_itemPercent_Normal;
    public int i_itemPercent_Rare;
    public int i_itemPercent_Epic;
    public int i_getGoldMin;
	public int i_getGoldMax;

	/// <summary>
	/// Loop bound for Roll_Item; it is set to 1 there, so one roll is made.
	/// </summary>
	int i_temp_testCount;
	int i_temp_testCountMax;

	/// <summary>
	/// Sums of each weight group, used as the range of the random number for the weighted picks.
	/// </summary>
	public int i_tempTotal_Kind;
	public int i_tempTotal_Grade;
	public int i_tempTotal_Type;

	int[] i_itemKind_Percent;
	int[] i_itemType_Percent;
	int[] i_itemGrade_Percent;

	public int[] i_itemKind;										// 아이템 종류의 합계를 출력 합니다.
	public int[] i_itemType;

	/// <summary>
	/// Counts grade results per rolled item type: the first index is the type, the second the
	/// grade.
	/// </summary>
	int[,] i_itemTypeGrade;

	/// <summary>
	/// Roll results: kind 0 is gold, 1 potion and 2 item, following the kind weight order; type and
	/// grade are indexes into their three-entry weight arrays.
	/// </summary>
	int i_getItem_Kind;
	int i_getItem_Type;
	int i_getItem_Grade;

	Animator Anim_this;
	BoxCollider Collider_this;
	Transform Trans_this;

	SpawnManager CS_spawnManager;
    SoundManger CS_soundManager;
	UIManager CS_uiManager;

	bool is_dropBox;													// 아이템 획득 후 프리팹을 배출하는 상자 여부
	SpawnList item_dropType;											// 배출되는 상자 타입


	void Awake()
    {
		is_dropBox = false;
		
		if (Trans_this == null)
			Trans_this = transform;

		// Runs before the arrays are filled, so the default weights replace any Inspector values
		// unless the fix flag is set.
		if (!is_check_itemPercent_Fix)
			ItemPercent_Init();

		if (Anim_this == null)
			Anim_this = GetComponent<Animator>();

		if (Collider_this == null)
			Collider_this = GetComponent<BoxCollider>();

		i_itemKind_Percent = new int[3];
		i_itemKind_Percent[0] = i_itemPercent_Gold;
		i_itemKind_Percent[1] = i_itemPercent_Potion;
		i_itemKind_Percent[2] = i_itemPercent_Item;

		i_itemType_Percent = new int[3];
		i_itemType_Percent[0] = i_itemPercent_Ring;
        i_itemType_Percent[1] = i_itemPercent_Staff;
        i_itemType_Percent[2] = i_itemPercent_Amulet;

		i_itemGrade_Percent = new int[3];
		i_itemGrade_Percent[0] = i_itemPercent_Normal;
		i_itemGrade_Percent[1] = i_itemPercent_Rare;
		i_itemGrade_Percent[2] = i_itemPercent_Epic;

		// Must follow the array setup: for Big boxes Init starts Roll_Item, whose first step runs
		// immediately and reads these arrays.
		Init();
	}

	void Start()
    {
        if (CS_spawnManager == null)
            CS_spawnManager = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();

        if (CS_soundManager == null)
            CS_soundManager = GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();

        if (CS_uiManager == null)
			CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
	}

	void Init()
	{
		int i_animType = 0;

		switch (_type)
		{
			case ItemBoxType.ItemBox_Chest_1:
			case ItemBoxType.ItemBox_Chest_2:
			case ItemBoxType.ItemBox_Chest_3:
			case ItemBoxType.ItemBox_Chest_4:
				i_animType = 0;
				break;
			case ItemBoxType.ItemBox_Small_1:
			case ItemBoxType.ItemBox_Small_2:
			case ItemBoxType.ItemBox_Small_3:
			case ItemBoxType.ItemBox_Small_4:
				i_animType = 1;
				break;
			case ItemBoxType.ItemBox_Big_1:
			case ItemBoxType.ItemBox_Big_2:
			case ItemBoxType.ItemBox_Big_3:
			case ItemBoxType.ItemBox_Big_4:
				i_animType = 2;
				StartCoroutine(Roll_Item());
				break;
		}

		Anim_this.SetFloat("f_type", i_animType);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player_"))
		{
			// Disabling the collider stops later touches from starting a second payout.
			if (Collider_this.enabled)
				Collider_this.enabled = false;

			if (!Anim_this.GetBool("is_open"))
				Anim_this.SetBool("is_open", true);

			StartCoroutine(Get_ItemDelay());
		}
	}

	IEnumerator Get_ItemDelay()
	{
		yield return new WaitForSeconds(1f);

		// Boxes that never rolled keep the default kind 0 and pay gold.
		if (i_getItem_Kind == 0)
		{
			int _i_getGold = iRand(i_getGoldMin, i_getGoldMax);					// 상자 골드 지급(Min ~ Max) determine the amount of gold

			Setting_ItemGold(_i_getGold);
		}
		else if (i_getItem_Kind == 2)
		{
			Setting_Item();
		}
	}

	Vector3 RandomPos()
	{
		// Spreads drops over a 4 by 4 square centred on the box, at the box's own height.
		float x = fRand(-2f, 2f);
		float z = fRand(-2f, 2f);

		return XZ(Trans_this.position.x + x, Trans_this.position.z + z) + Y(Trans_this.position.y);
	}

	void Setting_ItemGold(int i_goldValue)
	{
		int i_pileCount = iRand(5,10);

        CS_soundManager.SoundCenter(AudioStateType.Effect_DropGold);

        // Doubling applies before the split, e.g. 50 gold becomes 100.
        if (CS_uiManager.CharAbillity_GoldDouble == 1)
        {
            i_goldValue *= 2;
        }

		for (int i = 0; i < i_pileCount; i++)
		{
			// Integer division floors each pile, so 100 gold over 7 piles gives 14 per pile and 98
			// in total.
			CS_spawnManager.Spawn_Gold(SpawnList.Gold, Mathf.RoundToInt(i_goldValue / i_pileCount), RandomPos());
			

		}
	}

	void Setting_Item()
	{
		// Index 0 keeps this default of ring; 1 and 2 map to staff and amulet.
		ItemType _itemType = ItemType.Item_RING;

		switch ((ItemType_WearItem)i_getItem_Type)			// 이넘문 순서 바꾸지 말것
		{
			case ItemType_WearItem.Item_RING:
				break;
			case ItemType_WearItem.Item_STAFF:
				_itemType = ItemType.Item_STAFF;
				break;
			case ItemType_WearItem.Item_AMULET:
				_itemType = ItemType.Item_AMULET;
				break;
		}

        CS_soundManager.SoundCenter(AudioStateType.Effect_DropItem);

        // Grade is cast straight from the rolled index, so the ItemGrade order has to match the
        // grade weight order Normal, Rare, Epic.
        CS_spawnManager.Spawn_ItemBox(SpawnList.DropItemBox, RandomPos(), _itemType, (ItemGrade)i_getItem_Grade);

		// Boss drop boxes return to the pool after paying out; placed boxes stay where they are.
		if (is_dropBox)
		{
			is_dropBox = false;
			CS_spawnManager.RestItem(item_dropType, this.gameObject);
		}
	}

	void Get_Item()
	{

	}


	IEnumerator Roll_Item()
	{
		i_temp_testCountMax = 1;

		i_tempTotal_Kind = i_itemPercent_Gold + i_itemPercent_Potion + i_itemPercent_Item;
		i_tempTotal_Grade = i_itemPercent_Normal + i_itemPercent_Rare + i_itemPercent_Epic;
		i_tempTotal_Type = i_itemPercent_Ring + i_itemPercent_Staff + i_itemPercent_Amulet;

		i_itemKind = new int[3];
		i_itemType = new int[3];
		i_itemTypeGrade = new int[3, 3];

		i_temp_testCount = 0;
		// Makes i_temp_testCountMax rolls with a frame between them; with a bound of 1, the only
		// roll happens before the first yield, still inside Awake.
		while (i_temp_testCount < i_temp_testCountMax)
		{
			i_getItem_Kind = GPICheck(iRand(i_tempTotal_Kind));

			if (i_getItem_Kind == 2)
			{
				// Type and grade are rolled only when the kind is an item.
				i_getItem_Type = ItemTypeCheck(iRand(i_tempTotal_Type));
				i_getItem_Grade = GradeCheck(i_getItem_Type, iRand(i_tempTotal_Grade));
			}


			yield return null;
			i_temp_testCount++;
		}

		yield return null;
	}
	

	/// <summary>
	/// Weighted pick: walks the buckets in order, returning the first whose weight covers the
	/// remaining number and subtracting that weight otherwise. With 80, 15 and 5, a roll of 90
	/// passes gold (90-80=10) and lands on potion. A number past all buckets falls back to 2
	/// without being tallied.
	/// </summary>
	int GPICheck(int i_num)
	{
		for (int i = 0; i < 3; i++)
		{
			if (i_num <= i_itemKind_Percent[i])
			{
				i_itemKind[i]++;
				return i;
			}
			i_num -= i_itemKind_Percent[i];
		}

		return 2;
	}

	/// <summary>
	/// Same walk over the grade weights; i_itemIndex only picks the tally row, so grade odds do not
	/// depend on the item type.
	/// </summary>
	int GradeCheck(int i_itemIndex, int i_num)
	{
		for (int i = 0; i < 3; i++)
		{
			if (i_num <= i_itemGrade_Percent[i])
			{
				i_itemTypeGrade[i_itemIndex, i]++;
				return i;
			}
			i_num -= i_itemGrade_Percent[i];
		}

		return 2;
	}

	/// <summary>
	/// Same walk over the ring, staff and amulet weights.
	/// </summary>
	int ItemTypeCheck(int i_num)
	{
		for (int i = 0; i < 3; i++)
		{
			if (i_num <= i_itemType_Percent[i])
			{
				i_itemType[i]++;
				return i;
			}
			i_num -= i_itemType_Percent[i];
		}

		return 2;
	}

	/// <summary>
	/// Default weights; each group of three sums to 100.
	/// </summary>
	void ItemPercent_Init()
	{
		i_itemPercent_Gold = 80;			// 골드가 나올 확률 80% base 80
		i_itemPercent_Potion = 15;			// 회복약이 나올 확률 15% base 15
		i_itemPercent_Item = 5;				// 아이템이 나올 확률 5% base 5

		i_itemPercent_Ring = 40;			// 반지가 나올 확률 40% base 40
		i_itemPercent_Staff = 40;			// 지팡이가 나올 확률 40% base 40
		i_itemPercent_Amulet = 20;			// 목걸이가 나올 확률 20% base 20

		i_itemPercent_Normal = 85;			// 일반 아이템이 나올 확률 85% base 85
		i_itemPercent_Rare = 12;			// 레어 아이템이 나올 확률 12% base 12
		i_itemPercent_Epic = 3;				// 에픽 아이템이 나올 확률 3% base 3
	}

	/// <summary>보스 럭키 박스 보스 스크립트에서 넘기는 방식. is_dropBox = true;</summary>
	public void Order(SpawnList _boxType, Vector3 Vec3_pos)
	{
		// Marks the box as a boss drop so that Setting_Item returns it to the pool.
		is_dropBox = true;

		transform.position = Vec3_pos;
		// Forces the Big animation, re-enables the collider and closes the lid, so a reused pooled
		// box can be opened again.
		Anim_this.SetFloat("f_type", 2);
		Collider_this.enabled = true;
		Anim_this.SetBool("is_open", false);

		// Always an item, so Get_ItemDelay goes straight to Setting_Item.
		i_getItem_Kind = 2;

		i_itemPercent_Ring = 40;			// 반지가 나올 확률 40% base 40
		i_itemPercent_Staff = 40;			// 지팡이가 나올 확률 40% base 40
		i_itemPercent_Amulet = 20;			// 목걸이가 나올 확률 20% base 20

		// Writes the weights into the array that ItemTypeCheck reads, which Awake has to have
		// created already.
		i_itemType_Percent[0] = i_itemPercent_Ring;
		i_itemType_Percent[1] = i_itemPercent_Staff;
		i_itemType_Percent[2] = i_itemPercent_Amulet;

		i_tempTotal_Type = i_itemPercent_Ring + i_itemPercent_Staff + i_itemPercent_Amulet;

		// ItemTypeCheck tallies into i_itemType, which only Roll_Item allocates, so the box is
		// expected to have a Big _type.
		i_getItem_Type = ItemTypeCheck(iRand(i_tempTotal_Type));

		item_dropType = _boxType;

		// In each case the three grade weights sum to 100.
		switch (item_dropType)
		{
			case SpawnList.BossDropItemBox_Normal:
				i_itemPercent_Normal = 90;			// 일반 아이템이 나올 확률 90% base 90
				i_itemPercent_Rare = 10;			// 레어 아이템이 나올 확률 10% base 10
				i_itemPercent_Epic = 0;				// 에픽 아이템이 나올 확률 0% base 0
				i_tempTotal_Grade = i_itemPercent_Normal + i_itemPercent_Rare + i_itemPercent_Epic;

				Set_BossDropItemBox_Normal();
				break;
			case SpawnList.BossDropItemBox_Rare:
				i_itemPercent_Normal = 0;			// 일반 아이템이 나올 확률 0% base 0
				i_itemPercent_Rare = 90;			// 레어 아이템이 나올 확률 90% base 90
				i_itemPercent_Epic = 10;			// 에픽 아이템이 나올 확률 10% base 10
				i_tempTotal_Grade = i_itemPercent_Normal + i_itemPercent_Rare + i_itemPercent_Epic;

				Set_BossDropItemBox_Rare();
				break;
			case SpawnList.BossDropItemBox_Epic:
				i_itemPercent_Normal = 0;			// 일반 아이템이 나올 확률 0% base 0
				i_itemPercent_Rare = 0;				// 레어 아이템이 나올 확률 0% base 0
				i_itemPercent_Epic = 100;			// 에픽 아이템이 나올 확률 100% base 100
				i_tempTotal_Grade = i_itemPercent_Normal + i_itemPercent_Rare + i_itemPercent_Epic;

				Set_BossDropItemBox_Epic();
				break;
		}
	}
	
	void Set_BossDropItemBox_Normal()
	{
		// Uses only the Normal weight as the cut: rolls up to 90 give Normal and the rest give
		// Rare.
		if (iRand(i_tempTotal_Grade) <= i_itemPercent_Normal)
		{
			i_getItem_Grade = (int)ItemGrade.Normal;
		}
		else
		{
			i_getItem_Grade = (int)ItemGrade.Rare;
		}
	}

	void Set_BossDropItemBox_Rare()
	{
		// The Normal weight is 0 here, so rolls up to 90 give Rare and the rest give Epic.
		if (iRand(i_tempTotal_Grade) <= i_itemPercent_Rare)
		{
			i_getItem_Grade = (int)ItemGrade.Rare;
		}
		else
		{
			i_getItem_Grade = (int)ItemGrade.Epic;
		}
	}

	void Set_BossDropItemBox_Epic()
	{
		i_getItem_Grade = (int)ItemGrade.Epic;
	}
}
