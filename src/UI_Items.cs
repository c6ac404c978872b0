using UnityEngine;

/*	Just dependent script.
 * 	case UI inventory
 * 	call this stream ( Character_inventory -> UICenter[UISet function] -> UpdateActionUI[lv_up function] -> UI_items[this script] )
 */

public class UI_Items : Root_Common
{
	public bool is_SetItem			= false;
	
	public Inventory 	CS_inventory;
	public NPC_Store	CS_store;
	
	public int	i_itemIndex;

	// Original
	public UISprite UI_image;		// Item icon.
	
	public UISprite UI_name;		// Item name.
	
	public UISprite UI_emptyName;	// When the item is none, this Sprite is will be activation.
	
	public UISprite UI_unEquip;	// When the item is equip, this Sprite is enabled.
	
	public ItemType		EquipItemType;
	
	public UIAtlas[]		UIAtlas_items;

	public UIAtlas[]		UIAtlas_name;

	void Awake ()
	{
	}

	// index initialize
	public void Set_ItemIndex (int i_index, bool is_inventory)
	{	// Call from the [NPC_store.cs], [Inventory.cs]
		
		// is_inventory true binds the slot to the inventory, false to the store. SelectBG goes to the
		// store only while CS_inventory is null, so store slots must leave it unset.
		if (is_inventory) {	if(CS_inventory == null){CS_inventory	= GameObject.FindWithTag("Inventory_root").GetComponent<Inventory>();}	} // inventory use
		else		 {	if(CS_store == null){CS_store	= GameObject.FindWithTag("Store_root").GetComponent<NPC_Store>();} } // store use
		
		i_itemIndex		= i_index;

		UI_image.atlas = UIAtlas_items[0];

		// Icon and name start hidden until Set_ItemInfo gives a name.
		if (UI_image.enabled) { UI_image.enabled = false; UI_name.enabled = false; }// start default ( not view issue )
	}
	
	public void Set_ItemTexture (Texture2D Tex_get)
	{
	}
	
	public void Set_ItemInfo_startInit ()
	{	// Reset
		UI_image.enabled		= false;
		UI_name.enabled			= false;
		UI_emptyName.enabled	= true;
		
		if (UI_unEquip != null) {UI_unEquip.enabled		= false;}
	}

	// item한국어 텍스처
	public void Set_ItemInfo (ItemType _type, string Str_name)
	{	// First initalized
		// A null name hides the icon and the label and returns. The empty-name sprite and
		// EquipItemType keep their old state.
		if(Str_name	== null){
			UI_image.enabled	= false;
			UI_name.enabled		= false;
			return;
		}
		
		if(UI_image.enabled	== false){ UI_image.enabled	= true; UI_name.enabled	= true;} // false -> true
		
		// Equipped slots also swap the empty-name sprite for the unequip marker.
		if (is_SetItem) {
			UI_emptyName.enabled	= false; // when the item is true, emptyname is false!!
			
			UI_image.enabled		= true; // viewItemEquip true
			UI_name.enabled			= true; // when the item is false, this state is done.
			
			if (UI_unEquip != null) {UI_unEquip.enabled			= true;} // unequip image check from the <<bag>>
		}

		switch(_type)
		{
		// Atlas set 0 holds potions, rings and amulets, and set 1 holds staffs. Other types keep
		// the previous atlas.
		case ItemType.Item_Potion_HP :	case ItemType.Item_Potion_MP :	case ItemType.Item_RING :	case ItemType.Item_AMULET:
			UI_image.atlas			= UIAtlas_items[0];
			UI_name.atlas			= UIAtlas_name[0];
			break;
		case ItemType.Item_STAFF :
			UI_image.atlas			= UIAtlas_items[1];
			UI_name.atlas			= UIAtlas_name[1];
			break;
			
		default:
			Debug.Log("Not Used.");
			break;
		}
		
		EquipItemType				= _type;
		
		UI_image.spriteName			= Str_name;
		// The label sprite is the icon name plus "_txt", e.g. "ring" gives "ring_txt".
		UI_name.spriteName			= Str_name + "_txt";

		// Potions show only the icon.
		if (_type == ItemType.Item_Potion_HP || _type == ItemType.Item_Potion_MP) { UI_name.enabled = false; }
	}

	
	
	/*	-o-o-o-	UI_ItemSelect Base	-o-o-o-	*/
	public void SelectBG ()
	{	// Call from the Item Base BTN script, inventory & store UI item button.
		
		if (CS_inventory == null) {	CS_store.CurItemSelect_ (i_itemIndex); }
		else					  { CS_inventory.CurItemSelect_ (i_itemIndex); }
	}
	
	
	/*	-o-o-o-	Inventory Equip Item	-o-o-o-	*/
	public void Btn_UNEQUIPItem ()
	{	// Called from the [ UI_ItemSelect ]( inventory case )
		
		if (!is_SetItem) { return; }

		if (CS_inventory == null) {CS_inventory	= GameObject.FindWithTag("Inventory_root").GetComponent<Inventory>();}
		
		// The slot is cleared only when the inventory reports that the unequip succeeded.
		if(CS_inventory.Check_UnEquipItem(EquipItemType))
		{
			UI_emptyName.enabled			= true;
			
			UI_image.enabled			= false; // if this equip type, UI_unEquip_texture is enabled: true.
			UI_name.enabled				= false;
			
			if(UI_unEquip != null) {UI_unEquip.enabled		= false;}
		}
	}
}
