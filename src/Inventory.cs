using UnityEngine;

public class Inventory : Root_Common
{
	// storeSize = storeSizeX * storeSizeY
	public int i_storeSizeX;
	public int i_storeSizeY;

	private float[] f_basePosXY;
	private float[] f_posXY;
	public Vector3[] Vec3_pos;

	public UISprite UI_select;
	public int i_selectIndex;

	public Transform Trans_items;
	public Memory_Pool Pool_items;

    public UI_Items[] CS_equipItems;

	private UI_Items[] CS_items;
	private ItemEffect CS_itemEffect;

	private string[] Str_itemNames_Ring;
	private string[] Str_itemNames_Staff;
	private string[] Str_itemNames_Amulet;

	public GameObject GObj_sub;	// 스크롤뷰 GObject들의 부모. 메모리풀 스폰할때 필요.

	private UIManager CS_uiManager;

    public UIScrollView UIScrollView_this;
    public UIGrid UIGrid_this;
    private Transform Trans_this;
    private UIPanel UIPanel_this;
    private Vector3 Vec3_originalPos;
    private Vector2 Vec2_originalOffset;

	void Awake()
	{
		i_storeSizeX = 3;
		i_storeSizeY = 6;

        Trans_this = transform;
        if (CS_uiManager == null)
        {
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent <UIManager>();
        }
        if (UIPanel_this == null)
        {
            UIPanel_this = GetComponent<UIPanel>();
        }
        if (UIScrollView_this == null)
        {
            UIScrollView_this = GetComponent<UIScrollView>();
        }
        // These are saved before anything scrolls so OnEnable can put the panel back to its
        // starting view.
        Vec3_originalPos = Trans_this.localPosition;
        Vec2_originalOffset = UIPanel_this.clipOffset;


		f_basePosXY = new float[2];
		f_basePosXY [0] = 200;
		f_basePosXY [1] = 200;

		f_posXY = new float[2];
		f_posXY [0] = 220;
		f_posXY [1] = -250;

		// Item Pos 설정.
		Vec3_pos = new Vector3[InventoryMaxSize_orignal()];
		// Slot positions fill row-major: x steps 220 right and y steps 250 down from (200, 200),
		// so slot 4 (x=1, y=1) sits at (420, -50, -10). The index uses a literal 3, so it stays
		// correct only while i_storeSizeX is 3.
		for (int y = 0; y < i_storeSizeY; ++y)
		{
			for(int x = 0; x < i_storeSizeX; ++x)
			{
				Vec3_pos[(y * 3) + x] = XYZ(f_basePosXY[0] + (f_posXY[0] * (x)),
				                            f_basePosXY[1] + (f_posXY[1] * (y)), 
				                            -10);
			}
		}

        Init_ItemNames();
        
		Pool_items = new Memory_Pool();
		// 메모리풀 아이템 풀링사이즈 20개.
		Pool_items.Create(Trans_items.gameObject, 20, GObj_sub.transform);
	
		CS_items = new UI_Items[InventoryMaxSize_orignal()];

		// 아이템들 스폰. 아이템 박스 생성.
		GameObject GObj_slotItem = null;
		for (int i = 0; i < InventoryMaxSize_orignal(); ++i)
		{
			GObj_slotItem = Pool_items.Newitem();
			// A slot the pool cannot supply stays null in CS_items, and later code indexes
			// CS_items without a check.
			if(GObj_slotItem != null)
			{
				CS_items[i] = GObj_slotItem.GetComponent<UI_Items>();
				CS_items[i].Set_ItemIndex(i, true);
				
				GObj_slotItem.transform.localPosition = Vec3_pos[i];
				GObj_slotItem.transform.localScale = Vector3.one;
			}
		}
		

	}

	
    
	private int InventoryMaxSize_orignal()
	{
		return i_storeSizeX * i_storeSizeY;
	}
	public int InventoryMaxSize()
	{
		if(CS_uiManager.CharAbillity_AddBag == 0)
		{
			// Without an extra bag only the first three rows count: 3 * 3 = 9 slots, against 3 * 6
			// = 18 with one.
			return i_storeSizeX * 3;
		}
		else
		{
			return i_storeSizeX * i_storeSizeY;
		}

	}


	// Load 파일에 적은 이미지네임 칸수 보다, 아이템액셀 이미지네임의 칸수가 더 많아서 카운트함.
	private void Init_ItemNames()
	{
		int i = 0;		// for 문 인덱스

		// 아이템네임들 할당.
		// "ring_R_" + index
		Str_itemNames_Ring = new string[59];
		for(i = 0; i < 35; ++i)
		{
			Str_itemNames_Ring[i] = "ring_N_" + (i + 1).ToString();
		}
		for(i = 35; i < 50; ++i)
		{
			Str_itemNames_Ring[i] = "ring_R_" + (i - 34).ToString ();
		}
		for(i = 50; i <= 58; ++i)
		{
			Str_itemNames_Ring[i] = "ring_E_" + (i - 49).ToString ();
		}

		// "staff_R_" + index
		Str_itemNames_Staff = new string[58];
		for(i = 0; i < 27; ++i)
		{
			Str_itemNames_Staff[i] = "staff_N_" + (i + 1).ToString ();
		}
		for(i = 27; i < 46; ++i)
		{
			Str_itemNames_Staff[i] = "staff_R_" + (i - 26).ToString ();
		}
		for(i = 46; i <= 57; ++i)
		{
			Str_itemNames_Staff[i] = "staff_E_" + (i - 45).ToString ();
		}


		// "amul_R_" + index
		Str_itemNames_Amulet = new string[32];
		for(i = 0; i < 22; ++i)
		{
			Str_itemNames_Amulet[i] = "amul_N_" + (i + 1).ToString ();
		}
		for(i = 22; i < 27; ++i)
		{
			Str_itemNames_Amulet[i] = "amul_R_" + (i - 21).ToString ();
		}		
		for(i = 27; i <= 31; ++i)
		{
			Str_itemNames_Amulet[i] = "amul_E_" + (i - 26).ToString ();
		}

	}

	// panel enable 되는시점이 OnEnable() 이라서. 업데이트시마다 막 갱신하는거보단, 이런식으로.
	void OnEnable()
	{
		// 인벤토리 갯수 갱신을 위해, 항상 아이템이펙트 인벤토리 아이템수 갱신.
		if(CS_itemEffect == null)
		{
			CS_itemEffect = GameObject.FindWithTag("Player_").GetComponent<ItemEffect>();
		}

		// 아이템창이 다시 열릴 땐, select spirte 와, 팔려고 했었던 가격 정보 비활성화.
		if(UI_select.enabled == true)
		{
			UI_select.enabled = false;
			// 팔려고 했던 가격정보 비활성화.
			CS_uiManager.Store_PriceView(false, 0);
		}

		// invenGrid 조정.
		if(CS_uiManager.CharAbillity_AddBag == 0)
		{
			AddBag_EnableCenter(false);
		}
		else 
		{
			AddBag_EnableCenter(true);
		}


		// This runs after the bag rows are shown or hidden, so the item refresh can reach every
		// slot that is visible.
		CS_itemEffect.Call_InvntorySetting();


        // panel 크기기반 clip을 치고있음. panel clip 말고, panel에.
        // 충전도중에 false일시true될때 위치값이 바뀌어있어서... 갱신해줌.
        Trans_this.localPosition = Vec3_originalPos;         // OnEnable
        UIPanel_this.clipOffset = Vec2_originalOffset;       // OnEnable
	}



	// 아이템박스 누르면. 
	public void CurItemSelect_(int i_index)			// CurItemSelect_(index) ;		index = 고정된 아이템칸의 인덱스
	{
		// ItemCount 값. 아이템갯수-1을 리턴함. 예 물약 2개, itemCount = 1.
		// 아이템 없는 칸을 누르면 -1 이 나오므로, 예외처리.
		int i_itemCount = CS_itemEffect.InventoryItemCount();
		
		// 아무것도 없는 칸 선택시.
		if(i_index > i_itemCount || i_itemCount < 0)
		{
			UI_select.enabled = false;
			CS_uiManager.Store_PriceView(false, CS_itemEffect.ItemPrice(false, i_selectIndex));
			return;
		}
		
		
		
		// selectIndex : ItemEffect.InventoryItem[SelectIndex] 의 
		// 실제 아이템 인벤토리 저장공간 인덱스임.
		// SelIndex 는 UI(어쩔수없이), 만약 itemEffect 에서 DropItem 이 먹어져서
		// Remove, Append 하게 되면 인덱스를 신뢰할 수 없게되니, 누를때마다 갱신해줌.
		i_selectIndex = i_index;
		
		// select sprite 이미지는 로케이션값만 조정. 누르면 인자로 getComponent, enable 해줌.
		UI_select.transform.localPosition = CS_items[i_index].transform.localPosition;
		
		
		// select sprite 이미지 켜짐.
		if(UI_select.enabled == false)
		{
			UI_select.enabled = true;
		}
		
		CS_uiManager.Store_PriceView(false, CS_itemEffect.ItemPrice(false, i_selectIndex));
	}



	public void GetItem_Info(ItemType _type, int i_invenNum, int i_itemIndex)
    {
        string Str_itemName = null;

		Str_itemName = Search_ItemName(_type, i_invenNum, i_itemIndex);


		CS_items[i_invenNum].Set_ItemInfo(_type, Str_itemName);

	}

	// 추가가방 효과	// true ? addbag : emptybag
	public void AddBag_EnableCenter(bool is_addBag)
	{

        int i_CountinveItem = InventoryMaxSize_orignal();
		// 이미지 비/활성화
        for (int i = 9; i < i_CountinveItem; ++i)
		{
			CS_items[i].gameObject.SetActive(is_addBag);
		}
	}



	// 장비창 SetItem
	public void Set_EquipItem_startInit(int i_invenNum)
	{
		CS_equipItems[i_invenNum].Set_ItemInfo_startInit();
	}



    public void Set_EquipItem_Info(ItemType _type, int i_invenNum, int i_itemIndex)
	{
		string Str_itemName = null;
		switch(_type)
		{
			case ItemType.Item_RING:
				Str_itemName = Str_itemNames_Ring[i_itemIndex];
				break;
			case ItemType.Item_STAFF:
				Str_itemName = Str_itemNames_Staff[i_itemIndex];
				break;
			case ItemType.Item_AMULET:
				Str_itemName = Str_itemNames_Amulet[i_itemIndex];
				break;
		}
        CS_equipItems[i_invenNum].Set_ItemInfo(_type, Str_itemName);


	}


   
	public void InventoryBtn(UIWindowType UI_BtnType)
	{

		switch(UI_BtnType)
		{
			case UIWindowType.Btn_Inventory_EQUIP :
			CS_itemEffect.SET_ItemEquip(i_selectIndex);				
			break;

			case UIWindowType.Btn_Inventory_DELETE :
			CS_itemEffect.Set_ItemDelete(i_selectIndex);				
			break;

			case UIWindowType.Btn_Store_Sell :
			Check_Ready_Sell();
			break;
		}
	}




	private void Check_Ready_Sell()
	{
		if(CS_itemEffect.Clac_ItemPrice(false, i_selectIndex) == true)
		{
			CS_itemEffect.Set_ItemDelete(i_selectIndex);
		}

	}


	// Item Name 찾기. (ItemType, invenNum, ItemIndex)
	public string Search_ItemName(ItemType _type, int i_invenNum, int i_itemIndex)
	{
		string Str_itemName = null;
		switch(_type)
		{
			case ItemType.Item_RING:
			Str_itemName = Str_itemNames_Ring[i_itemIndex];
			break;
			case ItemType.Item_STAFF:
			Str_itemName = Str_itemNames_Staff[i_itemIndex];
			break;
			case ItemType.Item_AMULET:
			Str_itemName = Str_itemNames_Amulet[i_itemIndex];
			break;
			// Potions share one picture per kind, so i_itemIndex is not used for them; a type not
			// listed here gives null.
			case ItemType.Item_Potion_HP:
			Str_itemName = "item_life";
			break;
			case ItemType.Item_Potion_MP:
			Str_itemName = "item_mana";
			break;

        }
		return Str_itemName;
	}

	public bool Check_UnEquipItem(ItemType _EquipType)
	{
		// ItemCount 값. 아이템갯수-1을 리턴함. 예 물약 2개, itemCount = 1.
		// 아이템 없는 칸을 누르면 -1 이 나오므로, 예외처리.
		if(CS_itemEffect.InventoryItemCount() + 1 >= InventoryMaxSize())
		{
			Debug.Log((CS_itemEffect.InventoryItemCount() + 1).ToString());
			return false;
		}

		switch(_EquipType)
		{
			case ItemType.Item_RING :
			case ItemType.Item_STAFF :
			case ItemType.Item_AMULET :
				CS_itemEffect.EquipItem_UnEquip(_EquipType);
				break;
			default:
				return false;
		} 
		return true;
	}


}
