using UnityEngine;
using System.Collections;

/// <summary>
/// Store window: lays out a grid of pooled item slots, tracks the selected slot and forwards buy
/// and sell requests.
/// </summary>
public class NPC_Store : Root_Common
{	// 상점 NPC

	public UISprite	UI_select; // 현재 선택된 이미지

	public Transform	Trans_items;
	public Memory_Pool	Pool_items;

	public int				i_storeSizeX;
	public int				i_storeSizeY;
	float[]					f_basePosXY; // x(-620), y(200)
	float[]					f_posXY; // x(-220), y(-250)
	public Vector3[] 		Vec3_pos;

	public UI_Items[]		CS_items;

	public GameObject		GObj_sub; // pool용 보조 오브젝트

	ItemEffect CS_itemEffect;

	public int	i_selectIndex; // 현재 선택된 창고 아이템 index

	public Inventory		CS_inventory;
	UIManager				CS_uiManager;

	public GameObject		Gobj_notEnoughGold; // [NO.GOLD]
	

	void Awake ()
	{
		if(CS_itemEffect	== null){ CS_itemEffect	= GameObject.FindWithTag("Player_").GetComponent<ItemEffect>(); }
		if(CS_inventory		== null){ CS_inventory	= GameObject.FindWithTag("Inventory_root").GetComponent<Inventory>(); }
		if(CS_uiManager		== null){ CS_uiManager	= GameObject.FindWithTag("UIManager").GetComponent<UIManager>(); }
		
		f_basePosXY				= new float[2];
		f_basePosXY[0]			= -620;
		f_basePosXY[1]			= 200;
		
		f_posXY					= new float[2];
		f_posXY[0]				= -220;
		f_posXY[1]				= -250;
		
		// Slot positions are stored row by row, index = Y * i_storeSizeX + X. With the offsets
		// above, x = -620 + 220*X and y = 200 - 250*Y. So slot X=2, Y=1 sits at (-180, -50, -10).
		Vec3_pos				= new Vector3[StoreMaxSize()];
		
		for(int array_Y = 0; array_Y < i_storeSizeY; ++array_Y)
		{
			for(int array_X = 0; array_X < i_storeSizeX; ++array_X)
			{
				Vec3_pos[array_Y * i_storeSizeX + array_X]	= XYZ(	f_basePosXY[0] - f_posXY[0] * array_X,
														f_basePosXY[1] + f_posXY[1] * array_Y,
														-10f);
			}
		}
		
		Pool_items				= new Memory_Pool();
		// The pool is created with 20 objects. A slot whose Newitem() came back null stays null in
		// CS_items.
		Pool_items.Create(Trans_items.gameObject, 20, GObj_sub.transform);
		
		CS_items				= new UI_Items[StoreMaxSize ()];
		
		GameObject Gobj_slotItem = null;

		for (int i = 0; i < StoreMaxSize (); ++i) {	// setting in this
			Gobj_slotItem = Pool_items.Newitem ();
			
			if (Gobj_slotItem != null) {
				CS_items [i] = Gobj_slotItem.GetComponent<UI_Items> ();
				CS_items [i].Set_ItemIndex (i, false); // set item index
				
				Gobj_slotItem.transform.localPosition = Vec3_pos [i]; // set item position
				Gobj_slotItem.transform.localScale = Vector3.one; // set item scale
			}
		}
	}

	public int StoreMaxSize ()
	{
		return (i_storeSizeX * i_storeSizeY);
	}

	void OnEnable()
	{
		// Each time the store opens, the selection highlight is hidden and the price view is reset
		// to 0.
		if(UI_select.enabled)
		{
			 UI_select.enabled		= false;
			 CS_uiManager.Store_PriceView(true, 0);
		}
		
		// A disabled object stops its coroutines, so the notice can still be on if the store was
		// closed during NotEnoughGold.
		if(Gobj_notEnoughGold != null && Gobj_notEnoughGold.activeSelf)
			Gobj_notEnoughGold.SetActive(false);
		
		CS_itemEffect.Call_StoreItemSetting ();
	}

	public void CurItemSelect_ (int i_index)
	{
		int i_itemCount = CS_itemEffect.StoreItemCount ();

		if (i_itemCount <= 0 || i_index > i_itemCount) {return;} // Random Item Count

		i_selectIndex			= i_index;
		
		UI_select.transform.localPosition	= CS_items[i_index].transform.localPosition;
		
		if(UI_select.enabled		== false){UI_select.enabled		= true;}
		
		CS_uiManager.Store_PriceView(true, CS_itemEffect.ItemPrice(true, i_selectIndex));
	}

	public void InventoryBtn (UIWindowType UI_BtnType)
	{	// Call from the [UI_ItemSelectBtn]
		switch (UI_BtnType) 
		{
		case UIWindowType.Btn_Store_Sell: // case only Sell type
			CS_inventory.InventoryBtn(UIWindowType.Btn_Store_Sell);
			break;
		case UIWindowType.Btn_Store_Buy: // case only Buy type
			Check_Ready_Buy();
			break;
		}
	}

	void Check_Ready_Buy ()
	{
		// InventoryItemCount is the count less one, so no purchase once the bag is full, e.g. 20
		// held with a size of 20. Nothing is bought with no slot selected since the store opened.
		if(CS_itemEffect.InventoryItemCount() + 1 >= CS_inventory.InventoryMaxSize()){return;} // -Full
		if(!UI_select.enabled){return;}
		
		if (CS_itemEffect.Clac_ItemPrice(true, i_selectIndex))	{ CS_itemEffect.StoreBuy (i_selectIndex); } // Buy HP & MP Item
		else		{ StartCoroutine (NotEnoughGold()); } // not enough gold
	}
	
	/// <summary>
	/// Shows the not-enough-gold notice for about one second of scaled time.
	/// </summary>
	IEnumerator NotEnoughGold ()
	{
		Gobj_notEnoughGold.SetActive (true);
		
		float _f_time = 0;
		
		while (_f_time < 1f) 
		{
			_f_time += Time.deltaTime;
			yield return null;
		}
		
		Gobj_notEnoughGold.SetActive (false);
	}

	public void GetItem_Info (ItemType _type, int i_invenNum, int i_itemIndex)
	{
		string Str_name;

		Str_name = CS_inventory.Search_ItemName (_type, i_invenNum, i_itemIndex);
		
		CS_items [i_invenNum].Set_ItemInfo (_type, Str_name); // call to the [UI_ItemSelectBtn]
	}
}
