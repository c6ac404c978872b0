using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// On the "Player_" hero: the bag, the worn ring, staff and amulet, and the store's stock.
/// Wearing an item gives its option through UIManager's ItemOption_* calls, taking it off takes
/// the option back; every change of the bag or the equipment is saved through PlayerInfo.
/// </summary>
public class ItemEffect : Root_Common
{
	public enum ItemOptionType
	{
		RecoverHp,
		RecoverMp,
		AddDamage
	}

	#region // 아이템 테이블.
	// Rows follow ItemType_WearItem (ring, staff, amulet), columns ItemGrade (Normal, Rare, Epic).

	// First index and count of each grade in Inventory's name tables (ring_N/R/E_, staff_N/R/E_, amul_N/R/E_).
	static readonly int[,] i_gradeIndexStart = { { 0, 35, 50 }, { 0, 27, 46 }, { 0, 22, 27 } };
	static readonly int[,] i_gradeIndexCount = { { 35, 15, 9 }, { 27, 19, 12 }, { 22, 5, 5 } };

	// Ring: HP regen, staff: skill damage, amulet: MP regen. Regen values are multiples of the base rate.
	static readonly ItemOptionType[] Option_wearItem = { ItemOptionType.RecoverHp, ItemOptionType.AddDamage, ItemOptionType.RecoverMp };
	static readonly float[,] f_optionValue = { { 1f, 2f, 3f }, { 1f, 2f, 4f }, { 0.5f, 1f, 2f } };

	static readonly int[,] i_sellPrice = { { 30, 100, 300 }, { 40, 120, 350 }, { 30, 100, 300 } };

	// 상점 판매 목록과 구매 가격.
	static readonly ItemType[] Store_items = { ItemType.Item_Potion_HP, ItemType.Item_Potion_MP };
	static readonly int[] i_storePrice = { 50, 50 };
	#endregion

	List<SaveItem> List_invenItem;	// 가방. 앞에서부터 채워진다.
	SaveItem[] Item_equip;			// 착용 아이템. ItemType_WearItem 순서, 없으면 null.

	UIManager CS_uiManager;
	PlayerInfo CS_superManager;
	Inventory CS_inventory;
	NPC_Store CS_store;

	void Awake()
	{
		List_invenItem = new List<SaveItem>();
		Item_equip = new SaveItem[3];
	}

	void Start()
	{
		if (CS_uiManager == null)
			CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();

		if (CS_superManager == null)
		{
			GameObject GObj_superManager = GameObject.FindWithTag("SuperManager");
			if (GObj_superManager != null)
				CS_superManager = GObj_superManager.GetComponent<PlayerInfo>();
		}
	}

	#region // 인벤토리.
	// Called from Inventory.OnEnable: draws the bag and the equip slots.
	public void Call_InvntorySetting()
	{
		if (CS_inventory == null)
			CS_inventory = GameObject.FindWithTag("Inventory_root").GetComponent<Inventory>();

		int i_slotCount = CS_inventory.i_storeSizeX * CS_inventory.i_storeSizeY;
		for (int i = 0; i < i_slotCount; ++i)
		{
			if (i < List_invenItem.Count)
				CS_inventory.GetItem_Info(List_invenItem[i].Type, i, List_invenItem[i].Index);
			else
				CS_inventory.GetItem_Info(ItemType.Item_Gold, i, 0);	// gold has no item name, so the slot shows empty.
		}

		for (int i = 0; i < Item_equip.Length; ++i)
		{
			if (Item_equip[i] != null)
				CS_inventory.Set_EquipItem_Info(Item_equip[i].Type, i, Item_equip[i].Index);
			else
				CS_inventory.Set_EquipItem_startInit(i);
		}
	}

	// 아이템 갯수 - 1. 비었으면 -1.
	public int InventoryItemCount()
	{
		return List_invenItem.Count - 1;
	}

	public int GetItemIndex(ItemType _type, ItemGrade _grade)
	{
		int i_wear = (int)_type - (int)ItemType.Item_RING;
		if (i_wear < 0)
			return 0;

		int i_start = i_gradeIndexStart[i_wear, (int)_grade];
		return iRand(i_start, i_start + i_gradeIndexCount[i_wear, (int)_grade] - 1);
	}

	public void GetInventory_Item(ItemType _type, ItemGrade _grade, int i_index)
	{
		List_invenItem.Add(new SaveItem(_type, _grade, i_index));
		ItemList_Save();
	}

	// Wears the bag item; the item worn in that slot before goes to its place in the bag.
	public void SET_ItemEquip(int i_invenIndex)
	{
		if (i_invenIndex >= List_invenItem.Count)
			return;

		SaveItem _item = List_invenItem[i_invenIndex];
		int i_wear = (int)_item.Type - (int)ItemType.Item_RING;

		if (Item_equip[i_wear] != null)
		{
			ItemOption(Item_equip[i_wear], false);
			List_invenItem[i_invenIndex] = Item_equip[i_wear];
		}
		else
		{
			List_invenItem.RemoveAt(i_invenIndex);
		}

		Item_equip[i_wear] = _item;
		ItemOption(_item, true);

		ItemList_Save();
		Call_InvntorySetting();
		CS_inventory.CurItemSelect_(i_invenIndex);
	}

	// Removes the bag item; the items after it move up.
	public void Set_ItemDelete(int i_invenIndex)
	{
		if (i_invenIndex >= List_invenItem.Count)
			return;

		List_invenItem.RemoveAt(i_invenIndex);

		ItemList_Save();
		Call_InvntorySetting();
		CS_inventory.CurItemSelect_(i_invenIndex);
	}

	// Inventory.Check_UnEquipItem has checked that the bag has room.
	public void EquipItem_UnEquip(ItemType _type)
	{
		int i_wear = (int)_type - (int)ItemType.Item_RING;
		if (Item_equip[i_wear] == null)
			return;

		ItemOption(Item_equip[i_wear], false);
		List_invenItem.Add(Item_equip[i_wear]);
		Item_equip[i_wear] = null;

		ItemList_Save();
		Call_InvntorySetting();
	}
	#endregion

	#region // 가격.
	// isStore: buy price of the store's item, else the sell price of the bag item (0 for an empty slot).
	public int ItemPrice(bool is_store, int i_index)
	{
		if (is_store)
			return i_storePrice[i_index];

		if (i_index >= List_invenItem.Count)
			return 0;

		SaveItem _item = List_invenItem[i_index];
		return i_sellPrice[(int)_item.Type - (int)ItemType.Item_RING, (int)_item.Grade];
	}

	// Buy: takes the price from the gold, false when it is short. Sell: pays the sell price.
	public bool Clac_ItemPrice(bool is_buy, int i_index)
	{
		if (is_buy)
			return CS_uiManager.StoreItemClac(ItemPrice(true, i_index));

		if (i_index >= List_invenItem.Count)
			return false;

		CS_uiManager.CharAbility_Gold += ItemPrice(false, i_index);
		return true;
	}
	#endregion

	#region // 상점.
	// Called from NPC_Store.OnEnable: draws the stock, the other slots empty.
	public void Call_StoreItemSetting()
	{
		if (CS_store == null)
			CS_store = GameObject.FindWithTag("Store_root").GetComponent<NPC_Store>();

		for (int i = 0; i < CS_store.StoreMaxSize(); ++i)
		{
			if (i < Store_items.Length)
				CS_store.GetItem_Info(Store_items[i], i, 0);
			else
				CS_store.GetItem_Info(ItemType.Item_Gold, i, 0);
		}
	}

	// 상점 아이템 갯수 - 1 (InventoryItemCount와 같은 방식).
	public int StoreItemCount()
	{
		return Store_items.Length - 1;
	}

	// The gold is already taken (Clac_ItemPrice); the potion goes to the potion count.
	public void StoreBuy(int i_index)
	{
		switch (Store_items[i_index])
		{
			case ItemType.Item_Potion_HP:
				CS_uiManager.PotionCenter(true, UIUpdateType.HP, 1);
				break;
			case ItemType.Item_Potion_MP:
				CS_uiManager.PotionCenter(true, UIUpdateType.MP, 1);
				break;
		}
	}
	#endregion

	#region // 아이템 옵션.
	void ItemOption(SaveItem _item, bool is_wear)
	{
		int i_wear = (int)_item.Type - (int)ItemType.Item_RING;
		float f_value = f_optionValue[i_wear, (int)_item.Grade];
		if (!is_wear)
			f_value = -f_value;

		switch (Option_wearItem[i_wear])
		{
			case ItemOptionType.RecoverHp:
				CS_uiManager.ItemOption_RecoverHp(_item.Type, f_value);
				break;
			case ItemOptionType.RecoverMp:
				CS_uiManager.ItemOption_RecoverMp(_item.Type, f_value);
				break;
			case ItemOptionType.AddDamage:
				CS_uiManager.ItemOption_AddDamage(f_value);
				break;
		}
	}
	#endregion

	#region // 저장, 불러오기.
	void ItemList_Save()
	{
		if (CS_superManager != null)
			CS_superManager.ItemList_Save(List_invenItem, Item_equip);
	}

	// Called by PlayerInfo.CharItem_Load after UIManager.Init_Prev_CharData: the slot's bag in order
	// and its worn items by ItemType_WearItem (null for none).
	public void ItemList_Load(List<SaveItem> _bag, SaveItem[] _equip)
	{
		// Init_Prev_CharData has put HP/MP regen back to base, so of the items worn until now only
		// the other options are taken off.
		for (int i = 0; i < Item_equip.Length; ++i)
		{
			if (Item_equip[i] != null
			&& Option_wearItem[i] != ItemOptionType.RecoverHp && Option_wearItem[i] != ItemOptionType.RecoverMp)
				ItemOption(Item_equip[i], false);
		}

		List_invenItem = _bag;

		for (int i = 0; i < Item_equip.Length; ++i)
		{
			Item_equip[i] = _equip[i];
			if (Item_equip[i] != null)
				ItemOption(Item_equip[i], true);
		}
	}
	#endregion
}
