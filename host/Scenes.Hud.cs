// The HUD prefab: the NGUI root, its UI camera, and under it UIManager with the widgets, buttons,
// windows and lists it drives (UIManager.cs: the UI root is two levels above UIManager and the UI
// camera is its parent). Arrays are sized as the scripts index them; entries are named after the
// enum that indexes them, so `tap NAME` reaches them.
using System;
using System.Linq;
using UnityEngine;
using static Root_Common;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the whole HUD under one root and returns it as a prefab. The steps depend on each
        /// other's order: GObj_NPC and GObj_uiWindowOther are filled first because NpcWindows and
        /// OtherWindows index into them. The buff view is made before OtherWindows because both
        /// buff shops hold a reference to it, and its own rows are only added further down.
        /// </summary>
        static GameObject HudPrefab()
        {
            GameObject root = Kept("UI Root", "Untagged");
            GameObject cam = Obj("UICamera", root);
            cam.AddComponent<Camera>().orthographic = true;
            var ui = Make<UIManager>("UIManager", cam, "UIManager");
            GameObject g = ui.gameObject;

            // Enum.GetNames lists names in value order, so the position i cast back to UIBtnType
            // names the same member only while the enum's values run 0, 1, 2… without gaps.
            // UIBtn_Menus[i] is then the button for value i, with a "_BG" sprite as its child.
            ui.UIBtn_Menus = Enum.GetNames(typeof(UIBtnType)).Select((n, i) => Button<UIBtn>(n, g, b =>
            {
                b.ThisBtnType = (UIBtnType)i;
                b.UI_subBGImage = Make<UISprite>(n + "_BG", b.gameObject);
            })).ToArray();
            // Maps each UIPauseBtnType position to the UIPauseType its button reports. It has
            // seven entries, so the next lines need UIPauseBtnType to have no more than seven
            // names or indexing pauseTypes[i] throws.
            UIPauseType[] pauseTypes = { UIPauseType.Btn_Pause, UIPauseType.Btn_Resume, UIPauseType.Btn_GoTitle, UIPauseType.Btn_ReStart,
                                         UIPauseType.Btn_Revival_AD, UIPauseType.Btn_Revival, UIPauseType.beShort_Jewel };
            // The pause and death menus sit on the dark background that SampleGUI shows and hides.
            ui.UI_dieBG = Make<UISprite>("UI_dieBG", g);
            // The i-th pause button is named after the i-th UIPauseBtnType name and gets
            // pauseTypes[i]. For example, position 2 gets Btn_GoTitle.
            ui.UIPauseBtn_Menus = Enum.GetNames(typeof(UIPauseBtnType)).Select((n, i) => Button<UI_PauseBtn>(n, ui.UI_dieBG.gameObject, b => b.BtnPuaseType = pauseTypes[i])).ToArray();
            // A second Btn_Pause sits directly under UIManager rather than under UI_dieBG, so it
            // does not depend on that background's state.
            Button<UI_PauseBtn>("Btn_Pause", g, b => b.BtnPuaseType = UIPauseType.Btn_Pause);
            // Nested under the BTN_Revival entry built just above, so that entry must exist before
            // this line runs.
            Button<UI_PauseBtn>("Btn_Revival_AD", ui.UIPauseBtn_Menus[(int)UIPauseBtnType.BTN_Revival].gameObject, b => b.BtnPuaseType = UIPauseType.Btn_Revival_AD);
            // Row makes one widget per name, in the order given. The array positions are the
            // indices the scripts use, so reordering these names changes which bar each script
            // updates.
            ui.UI_charState = Row<UISprite>(g, "HPBar", "MPBar", "ExpBar");
            ui.UI_potionCount = Row<UILabel>(g, "PotionNumHP", "PotionNumMP", "PotionCountHP", "PotionCountMP");
            ui.UI_getPotionView = Row<UILabel>(g, "GetPotionViewHP", "GetPotionViewMP");
            ui.UI_Jewels = Row<UILabel>(g, "Jewel_HUD", "Jewel_Store", "Jewel_JewelShop", "Jewel_Buff");
            ui.UIBtn_item_skill = Row<UISprite>(g, "NewItemEffect", "NewSkillPointEffect");
            // Only the transforms of these four sprites are kept; UIManager uses them as positions
            // and sizes.
            ui.Trans_HpMpLVManager = Row<UISprite>(g, "HPBarPos", "MPBarPos", "HPBarSize", "MPBarSize").Select(s => s.transform).ToArray();
            // Six 1×1 textures fill Tex_joystick so that indexing up to 5 finds a texture.
            ui.Tex_joystick = Enumerable.Range(0, 6).Select(i => new Texture2D(1, 1)).ToArray();

            // One object per NPC_Menus name, at the index of its value, each prefixed "NPC_".
            // NpcWindows fills them by that index.
            ui.GObj_NPC = Enum.GetNames(typeof(NPC_Menus)).Select(n => Obj("NPC_" + n, g)).ToArray();
            // Likewise one "Window_" object per UIWindowOtherType name. OtherWindows adds the
            // managers and buttons to them.
            ui.GObj_uiWindowOther = Enum.GetNames(typeof(UIWindowOtherType)).Select(n => Obj("Window_" + n, g)).ToArray();
            // Made here so OtherWindows can hand the same UseBuffManager to the ad-buff shop and
            // the jewel-buff shop.
            var buffs = Make<UseBuffManager>("BuffView", g, "BuffViewManager");
            NpcWindows(ui);
            OtherWindows(ui, buffs);

            Windows(ui);

            GameObject gateways = Obj("GateWayWindow", g);
            // The gateway list is laid out one column by twelve rows.
            var list = ui.CS_GateWay = Make<GateWayList>("GateWayList", gateways);
            list.i_gatewaySizeX = 1; list.i_gatewaySizeY = 12;
            Button<UI_Window>("Btn_GateWayExit", gateways, b => b.BtnType = UIWindowType.Btn_GateWayExit);
            // The template for one gateway entry. It has a trigger collider as its tap target and
            // a "Floor" label for GateWayItem. Only its prefab transform is stored, so it is not
            // part of the HUD tree.
            GameObject item = Obj("GateWayItem");
            item.AddComponent<BoxCollider>().isTrigger = true;
            item.AddComponent<GateWayItem>().UILabel_floor = Make<UILabel>("Floor", item);
            list.Trans_items = Prefab(item).transform;

            // HitDamages is the parent transform under which damage numbers go. HitDamage is the
            // prefab for one number, a label with ViewDamageCenter.
            ui.Trans_viewHitDamagePos = Obj("HitDamages", g).transform;
            GameObject dmg = Obj("HitDamage");
            dmg.AddComponent<UILabel>();
            dmg.AddComponent<ViewDamageCenter>();
            ui.Trans_viewHitDamage = Prefab(dmg).transform;

            // The buff view itself gets a sprite and a trigger collider, with the window it opens
            // as a child.
            buffs.gameObject.AddComponent<UISprite>();
            buffs.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            buffs.GObj_buffViewWindow = Obj("BuffViewWindow", buffs.gameObject);
            // Two buff rows. Each time label is a child of the icon at the same index, so
            // UI_buffTime[k] belongs to UI_buffList[k].
            buffs.UI_buffList = new[] { Make<UISprite>("BuffIcon_1", Obj("BuffRow_1", buffs.gameObject)), Make<UISprite>("BuffIcon_2", Obj("BuffRow_2", buffs.gameObject)) };
            buffs.UI_buffTime = new[] { Make<UILabel>("BuffTime_1", buffs.UI_buffList[0].gameObject), Make<UILabel>("BuffTime_2", buffs.UI_buffList[1].gameObject) };

            var dungeon = ui.CS_eventDungeonUI = Make<EventDungeon_UI>("EventDungeonUI", g);
            // Both banners are created with false as the last argument. Host.Show looks them up
            // with GameObject.Find under exactly these names and prints a "banner:" line for each
            // one it finds.
            dungeon.GObj_Success = Obj("EventDungeon_Success", dungeon.gameObject, null, false);
            dungeon.GObj_Fail = Obj("EventDungeon_Fail", dungeon.gameObject, null, false);
            Widgets(dungeon);

            // LoadingPanel is what LoadingPage toggles through Gobj_enable. The background, bar
            // and ad view sit inside it, so they follow that object.
            var loading = Make<LoadingPage>("LoadingPage", g, "LoadingPage");
            GameObject shown = Obj("LoadingPanel", loading.gameObject);
            loading.Gobj_enable = shown;
            loading.UI_BG = Make<UISprite>("Loading_BG", shown);
            loading.UI_loadingBar = Make<UISlider>("Loading_Bar", shown);
            loading.UI_loadingADView = Make<UISprite>("Loading_ADView", shown);
            // The ad view is tappable through its trigger collider and UI_LoadingADViewBtn.
            loading.UI_loadingADView.gameObject.AddComponent<UI_LoadingADViewBtn>();
            loading.UI_loadingADView.gameObject.AddComponent<BoxCollider>().isTrigger = true;

            // The portal and description sprites are made with false as the last argument. The
            // description's exit button is its child.
            ui.UI_portal = Make<UISprite>("UI_portal", g, null, false);
            ui.UI_description = Make<UISprite>("UI_description", g, null, false);
            Button<UI_SKillDescription_exit>("Description_Exit", ui.UI_description.gameObject);
            Widgets(ui);
            return Prefab(root);
        }

        /// <summary>
        /// GObj_UIWindow by UIWindowType: [0] the frame shown with every window but the store, then
        /// Char, Item, Skill and Store under one container; the inventory and store lists beside them.
        /// </summary>
        static void Windows(UIManager ui)
        {
            // All window buttons and containers hang under the UIManager object.
            GameObject g = ui.gameObject;
            // The frame goes into GObj_UIWindow[0]. Its Exit, Left and Right buttons are its
            // children.
            GameObject frame = Obj("WindowFrame", g);
            // The five open-buttons sit directly under UIManager. Each lambda captures its own
            // loop value t, so every button gets its own type.
            foreach (var t in new[] { UIWindowType.Btn_Char, UIWindowType.Btn_Item, UIWindowType.Btn_Skill, UIWindowType.Btn_Store, UIWindowType.Btn_Portal })
                Button<UI_Window>(t.ToString(), g, b => b.BtnType = t);
            foreach (var t in new[] { UIWindowType.Btn_Exit, UIWindowType.Btn_Left, UIWindowType.Btn_Right })
                Button<UI_Window>(t.ToString(), frame, b => b.BtnType = t);
            GameObject box = Obj("Windows", g);
            // Sized Btn_Store + 1, so the valid indices run from 0 through Btn_Store.
            ui.GObj_UIWindow = new GameObject[(int)UIWindowType.Btn_Store + 1];
            ui.GObj_UIWindow[0] = frame;
            var state = Make<Char_StatesView>("Char_Window", box);
            // Eleven info labels, CharInfo_0 to CharInfo_10, in the order Char_StatesView indexes
            // them.
            state.Label_info = Enumerable.Range(0, 11).Select(i => Make<UILabel>("CharInfo_" + i, state.gameObject)).ToArray();
            state.UI_charImage = Make<UISprite>("CharImage", state.gameObject);
            ui.GObj_UIWindow[(int)UIWindowType.Btn_Char] = state.gameObject;
            ui.GObj_UIWindow[(int)UIWindowType.Btn_Item] = Obj("Item_Window", box);
            ui.GObj_UIWindow[(int)UIWindowType.Btn_Skill] = Obj("Skill_Window", box);
            ui.GObj_UIWindow[(int)UIWindowType.Btn_Store] = Obj("Store_Window", box);
            // Fourteen skill slots. SkillSlot casts each index to UISkillType, so SkillTree[i] is
            // the slot for value i.
            ui.SkillTree = Enumerable.Range(0, 14).Select(i => SkillSlot(ui.GObj_UIWindow[(int)UIWindowType.Btn_Skill], i)).ToArray();
            // GObj_ScrollList is ordered inventory first, then store.
            ui.GObj_ScrollList = new[] { InventoryList(g), StoreList(g) };
            // The equip and delete buttons sit in the item window, and buy and sell in the store
            // window. Each reports its UIWindowType through UI_menuType.
            Button<UI_ItemSelect>("Btn_Inventory_EQUIP", ui.GObj_UIWindow[(int)UIWindowType.Btn_Item], b => b.UI_menuType = UIWindowType.Btn_Inventory_EQUIP);
            Button<UI_ItemSelect>("Btn_Inventory_DELETE", ui.GObj_UIWindow[(int)UIWindowType.Btn_Item], b => b.UI_menuType = UIWindowType.Btn_Inventory_DELETE);
            Button<UI_ItemSelect>("Btn_Store_Buy", ui.GObj_UIWindow[(int)UIWindowType.Btn_Store], b => b.UI_menuType = UIWindowType.Btn_Store_Buy);
            Button<UI_ItemSelect>("Btn_Store_Sell", ui.GObj_UIWindow[(int)UIWindowType.Btn_Store], b => b.UI_menuType = UIWindowType.Btn_Store_Sell);
        }

        /// <summary>The NPCs' menus, by NPC_Menus: the store's, the ads', the skill-point reset's and the gold trade's.</summary>
        static void NpcWindows(UIManager ui)
        {
            // Each NPC menu is the object made for its NPC_Menus value in HudPrefab. The exit
            // buttons get different names (Store_Exit, Ads_Exit, Reset_Exit), so `tap` can reach
            // each one by name.
            GameObject store = ui.GObj_NPC[(int)NPC_Menus.Store];
            Button<UI_Window>("Store_Open", store, b => b.BtnType = UIWindowType.Btn_Store);
            Other("Store_JewelShop", store, UIWindowOtherType.JewelShop);
            Other("Store_JewelBuff", store, UIWindowOtherType.Btn_JewelBuffShop);
            Other("Store_Exit", store, UIWindowOtherType.Exit);

            var shop = Make<AD_Shop>("AD_Shop", ui.GObj_NPC[(int)NPC_Menus.ads]);
            foreach (var t in new[] { UIWindowOtherType.AD_Buff, UIWindowOtherType.AD_EventDungeon, UIWindowOtherType.AD_Dungeon_Castle })
                Other(t.ToString(), shop.gameObject, t).is_ADMediation = true;
            Other("Ads_Exit", ui.GObj_NPC[(int)NPC_Menus.ads], UIWindowOtherType.Exit);

            GameObject reset = ui.GObj_NPC[(int)NPC_Menus.SkillPointReset];
            Other("NPC_Reset_SkillPoint", reset, UIWindowOtherType.Reset_SkillPoint);
            Other("NPC_Trade_GoldForExp", reset, UIWindowOtherType.Trade_GoldForExp);
            Other("Reset_Exit", reset, UIWindowOtherType.Exit);

            GameObject trade = ui.GObj_NPC[(int)NPC_Menus.GoldTradeExp];
            Other("Trade_Yes", trade, UIWindowOtherType.TradeGoldExp_Yes);
            Other("Trade_No", trade, UIWindowOtherType.TradeGoldExp_No);
        }

        /// <summary>
        /// A UIWindowOther button that reports the given type. It is returned so callers can set
        /// more fields on it.
        /// </summary>
        static UIWindowOther Other(string name, GameObject parent, UIWindowOtherType type) =>
            Button<UIWindowOther>(name, parent, b => b.BtnType = type);

        /// <summary>The panels UIManager opens by UIWindowOtherType: the jewel shop, the ad-buff and jewel-buff shops, the reset question.</summary>
        static void OtherWindows(UIManager ui, UseBuffManager buffs)
        {
            GameObject[] w = ui.GObj_uiWindowOther;
            // Each manager is added onto the "Window_" object made for its UIWindowOtherType, not
            // onto a new child.
            var jewels = w[(int)UIWindowOtherType.JewelShop].AddComponent<JewelShopManager>();
            // One JewelShopBtn per JewelShopMenu value. The next statement indexes this array by
            // (int)t, which matches only while the enum's values are contiguous from 0.
            jewels.GObj_jewelShopList = Enum.GetValues(typeof(JewelShopMenu)).Cast<JewelShopMenu>()
                .Select(t => Button<JewelShopBtn>("Shop_" + t, jewels.gameObject, b => b.This_MenuType = t).gameObject).ToArray();
            // Takes the UISprite on the buttons for Buy_Bag, Buy_GoldDouble and Buy_DungeonKey, in
            // that order.
            jewels.UI_notBuyItems = new[] { JewelShopMenu.Buy_Bag, JewelShopMenu.Buy_GoldDouble, JewelShopMenu.Buy_DungeonKey }
                .Select(t => jewels.GObj_jewelShopList[(int)t].GetComponent<UISprite>()).ToArray();
            jewels.UI_selectImage = Make<UISprite>("Shop_Select", jewels.gameObject);
            jewels.Gobj_notEnoughJewel = Obj("Shop_NotEnoughJewel", jewels.gameObject, null, false);
            Other("JewelShop_Exit", jewels.gameObject, UIWindowOtherType.Exit);

            var ads = w[(int)UIWindowOtherType.AD_Buff].AddComponent<ADBuffManager>();
            ads.CS_useBuffManager = buffs;
            // BuffMenus returns the list, select and result pages in that order. Through the out
            // parameters it also gives back the grid inside the list and the select page.
            ads.GObj_Menus = BuffMenus(ads.gameObject, "ADBuff", out GameObject adGrid, out GameObject adSelect);
            ads.UI_selectMenu = Make<UISprite>("ADBuff_Selected", adSelect);
            // BuffList values at or below SkillPoint1 become grid buttons. Btn_Yes and Btn_No get
            // their own buttons on the select page instead.
            foreach (BuffList t in Enum.GetValues(typeof(BuffList)).Cast<BuffList>().Where(t => t <= BuffList.SkillPoint1))
                Button<ADBuffBtn>("ADBuff_" + t, adGrid, b => b.Type = t);
            Button<ADBuffBtn>("ADBuff_Yes", adSelect, b => b.Type = BuffList.Btn_Yes);
            Button<ADBuffBtn>("ADBuff_No", adSelect, b => b.Type = BuffList.Btn_No);
            // The two buff shops close with different types, BuffExit here and JewelBuffExit for
            // the jewel-buff shop.
            Other("ADBuff_Exit", ads.gameObject, UIWindowOtherType.BuffExit);

            var jb = w[(int)UIWindowOtherType.Btn_JewelBuffShop].AddComponent<JewelBuffManager>();
            jb.CS_useBuffManager = buffs;
            jb.GObj_Menus = BuffMenus(jb.gameObject, "JewelBuff", out GameObject jbGrid, out GameObject jbSelect);
            jb.UI_selectMenu = Make<UISprite>("JewelBuff_Selected", jbSelect);
            // Only JewelBuffList values at or above Gold100 become grid buttons.
            foreach (JewelBuffList t in Enum.GetValues(typeof(JewelBuffList)).Cast<JewelBuffList>().Where(t => t >= JewelBuffList.Gold100))
                Button<JewelBuffBtn>("JewelBuff_" + t, jbGrid, b => b.Type = t);
            Button<JewelBuffBtn>("JewelBuff_Yes", jbSelect, b => b.Type = JewelBuffList.Btn_Yes);
            Button<JewelBuffBtn>("JewelBuff_No", jbSelect, b => b.Type = JewelBuffList.Btn_No);
            Other("JewelBuff_Exit", jb.gameObject, UIWindowOtherType.JewelBuffExit);

            // The reset question's Yes and No buttons go onto the Window_Reset_SkillPoint object.
            GameObject reset = w[(int)UIWindowOtherType.Reset_SkillPoint];
            Other("Reset_Yes", reset, UIWindowOtherType.Reset_SkillPoint_Yes);
            Other("Reset_No", reset, UIWindowOtherType.Reset_SkillPoint_No);
        }

        /// <summary>A buff shop's three pages (list, select, result); its list buttons sit in a grid, three levels under the shop.</summary>
        static GameObject[] BuffMenus(GameObject shop, string name, out GameObject grid, out GameObject select)
        {
            GameObject list = Obj(name + "_List", shop);
            grid = Obj(name + "_Grid", list);
            select = Obj(name + "_Select", shop);
            return new[] { list, select, Obj(name + "_Result", shop) };
        }

        /// <summary>A bag, store or equip slot: icon, name and empty sprites, the atlases, and its tap target.</summary>
        static GameObject ItemSlot(string name, bool equip, UIAtlas[] atlases)
        {
            // The slot is made without a parent. Callers either turn it into a prefab or re-parent
            // it.
            var it = Make<UI_Items>(name);
            it.is_SetItem = equip;
            it.UI_image = Make<UISprite>(name + "_Image", it.gameObject);
            it.UI_name = Make<UISprite>(name + "_Name", it.gameObject);
            it.UI_emptyName = Make<UISprite>(name + "_Empty", it.gameObject);
            // Only equip slots get the UnEquip sprite and a Btn_UnEQUIP button. Bag and store
            // slots get a UI_ItemSelect button instead.
            if (equip) it.UI_unEquip = Make<UISprite>(name + "_UnEquip", it.gameObject);
            // Splits the four atlases by position: 0 and 1 hold item images, 2 and 3 hold names.
            // This follows the name order in Atlases.
            it.UIAtlas_items = new[] { atlases[0], atlases[1] };
            it.UIAtlas_name = new[] { atlases[2], atlases[3] };
            if (equip) Button<Btn_UnEQUIP>(name + "_Btn", it.gameObject);
            else Button<UI_ItemSelect>(name + "_Btn", it.gameObject);
            return it.gameObject;
        }

        /// <summary>
        /// Each call makes four new atlas prefabs, so the inventory and the store each get their
        /// own set.
        /// </summary>
        static UIAtlas[] Atlases() =>
            new[] { "Atlas_items0", "Atlas_items1", "Atlas_name0", "Atlas_name1" }.Select(n => Prefab(Obj(n)).AddComponent<UIAtlas>()).ToArray();

        static GameObject InventoryList(GameObject g)
        {
            GameObject list = Obj("InventoryList", g);
            GameObject inv = Obj("Inventory", list, "Inventory_root");
            inv.AddComponent<UIPanel>();
            var c = inv.AddComponent<Inventory>();
            UIAtlas[] atlases = Atlases();
            c.UI_select = Make<UISprite>("Inventory_Select", inv);
            c.GObj_sub = Obj("Inventory_Sub", inv);
            // The bag slot is a prefab for Inventory to copy from.
            c.Trans_items = Prefab(ItemSlot("InvenSlot", false, atlases)).transform;
            // The three equip slots are live children of Inventory, kept as ring, staff, amulet in
            // CS_equipItems. SetParent with false keeps their local transform.
            c.CS_equipItems = new[] { "Equip_Ring", "Equip_Staff", "Equip_Amulet" }.Select(n =>
            {
                GameObject e = ItemSlot(n, true, atlases);
                e.transform.SetParent(inv.transform, false);
                return e.GetComponent<UI_Items>();
            }).ToArray();
            return list;
        }

        static GameObject StoreList(GameObject g)
        {
            GameObject list = Obj("StoreList", g);
            GameObject st = Obj("Store", list, "Store_root");
            var c = st.AddComponent<NPC_Store>();
            // The store grid is three columns by two rows.
            c.i_storeSizeX = 3; c.i_storeSizeY = 2;
            c.UI_select = Make<UISprite>("Store_Select", st);
            c.GObj_sub = Obj("Store_Sub", st);
            // NotEnoughGold, created next, is made with false as the last argument.
            c.Trans_items = Prefab(ItemSlot("StoreSlot", false, Atlases())).transform;
            c.Gobj_notEnoughGold = Obj("NotEnoughGold", st, null, false);
            return list;
        }

        /// <summary>A skill tree slot: its icon (tapped for the description), name, level, upgrade button and base-skill mark.</summary>
        static SkillBook SkillSlot(GameObject window, int i)
        {
            string type = ((UISkillType)i).ToString();
            // Passes false as the last argument only for the two passive base-skill slots, and
            // true for every other slot.
            GameObject g = Obj("SkillSlot_" + type, window, null, i != (int)UISkillType.BaseSkill_1_Passive && i != (int)UISkillType.BaseSkill_2_Passive);
            g.AddComponent<UISprite>();
            g.AddComponent<BoxCollider>().isTrigger = true;
            var book = g.AddComponent<SkillBook>();
            book.UI_name = Make<UISprite>("SkillName_" + type, g);
            book.UI_level = Make<UILabel>("SkillLV_" + type, g);
            book.CS_upgradeBtn = Button<UI_SkillUpgradeBtn>("SkillUpgrade_" + type, g);
            // Only BaseSkill_1 and BaseSkill_2 get a selection mark. Its last argument is true for
            // BaseSkill_1 and false for BaseSkill_2.
            if (i == (int)UISkillType.BaseSkill_1 || i == (int)UISkillType.BaseSkill_2)
                book.GObj_baseSelect = Make<UISprite>("SkillSelect_" + type, g, null, i == (int)UISkillType.BaseSkill_1).gameObject;
            return book;
        }
    }
}
