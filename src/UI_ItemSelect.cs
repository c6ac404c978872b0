/*
 * Routes a click on an item slot background or item menu button by its menu type. Btn_NULL selects
 * the parent slot, equip and delete go to the tagged inventory, and buy and sell go to the tagged
 * store, these last two after a click sound.
 */
using UnityEngine;

public class UI_ItemSelect : Root_Common
{	// Each of Item Select Base BG.

	public UIWindowType			UI_menuType									= UIWindowType.Btn_NULL;
	
	public bool 				is_InventoryBtn;
	
	public UI_Items 			CS_itemRoot;
	public Inventory			CS_inventory;
	public NPC_Store			CS_store;
	
	SoundManger CS_soundManager;

	void Start ()
	{
		// A Btn_NULL button keeps any slot reference set in the inspector, while the inventory and
		// store types always look theirs up by tag.
		if(UI_menuType		== UIWindowType.Btn_NULL
		&& CS_itemRoot		== null)
		{
			CS_itemRoot		= transform.parent.GetComponent<UI_Items>();			
		}else if(UI_menuType == UIWindowType.Btn_Inventory_EQUIP
		|| UI_menuType == UIWindowType.Btn_Inventory_DELETE){
			CS_inventory	= GameObject.FindWithTag("Inventory_root").GetComponent<Inventory>(); // equip and delete
		}else if(UI_menuType == UIWindowType.Btn_Store_Buy 
		|| UI_menuType == UIWindowType.Btn_Store_Sell){
			CS_store		= GameObject.FindWithTag("Store_root").GetComponent<NPC_Store>(); // store root ( sell and buy )
		}

		if (CS_soundManager == null) {
			CS_soundManager	= GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>(); // Find to the hierarchy
		}
	}

	void OnClick ()
	{	// Equip & UnEquip( != button ), EquipBtn - InventoryBtn
		
		// Any menu type outside these three groups makes the click do nothing.
		if(UI_menuType == UIWindowType.Btn_NULL){
		
			CS_itemRoot.SelectBG();

		}else if(UI_menuType == UIWindowType.Btn_Inventory_EQUIP
		 || UI_menuType == UIWindowType.Btn_Inventory_DELETE){

			CS_soundManager.SoundCenter (AudioStateType.Effect_BtnClick);
			CS_inventory.InventoryBtn(UI_menuType);

		}else if(UI_menuType == UIWindowType.Btn_Store_Sell
		|| UI_menuType == UIWindowType.Btn_Store_Buy){
			
			CS_soundManager.SoundCenter (AudioStateType.Effect_BtnClick);
			CS_store.InventoryBtn (UI_menuType);
		}
	}
}
