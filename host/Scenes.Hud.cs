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
        static GameObject HudPrefab()
        {
            GameObject root = Kept("UI Root", "Untagged");
            GameObject cam = Obj("UICamera", root);
            cam.AddComponent<Camera>().orthographic = true;
            var ui = Make<UIManager>("UIManager", cam, "UIManager");
            GameObject g = ui.gameObject;

            ui.UIBtn_Menus = Enum.GetNames(typeof(UIBtnType)).Select((n, i) => Button<UIBtn>(n, g, b =>
            {
                b.ThisBtnType = (UIBtnType)i;
                b.UI_subBGImage = Make<UISprite>(n + "_BG", b.gameObject);
            })).ToArray();
            UIPauseType[] pauseTypes = { UIPauseType.Btn_Pause, UIPauseType.Btn_Resume, UIPauseType.Btn_GoTitle, UIPauseType.Btn_ReStart,
                                         UIPauseType.Btn_Revival_AD, UIPauseType.Btn_Revival, UIPauseType.beShort_Jewel };
            ui.UIPauseBtn_Menus = Enum.GetNames(typeof(UIPauseBtnType)).Select((n, i) => Button<UI_PauseBtn>(n, g, b => b.BtnPuaseType = pauseTypes[i])).ToArray();
            Button<UI_PauseBtn>("Btn_Pause", g, b => b.BtnPuaseType = UIPauseType.Btn_Pause);
            ui.UI_charState = Row<UISprite>(g, "HPBar", "MPBar", "ExpBar");
            ui.UI_potionCount = Row<UILabel>(g, "PotionNumHP", "PotionNumMP", "PotionCountHP", "PotionCountMP");
            ui.UI_getPotionView = Row<UILabel>(g, "GetPotionViewHP", "GetPotionViewMP");
            ui.UI_Jewels = Row<UILabel>(g, "Jewel_HUD", "Jewel_Store", "Jewel_JewelShop", "Jewel_Buff");
            ui.UIBtn_item_skill = Row<UISprite>(g, "NewItemEffect", "NewSkillPointEffect");
            ui.Trans_HpMpLVManager = Row<UISprite>(g, "HPBarPos", "MPBarPos", "HPBarSize", "MPBarSize").Select(s => s.transform).ToArray();
            ui.Tex_joystick = Enumerable.Range(0, 6).Select(i => new Texture2D(1, 1)).ToArray();

            ui.GObj_NPC = Enum.GetNames(typeof(NPC_Menus)).Select(n => Obj("NPC_" + n, g)).ToArray();
            ui.GObj_uiWindowOther = Enum.GetNames(typeof(UIWindowOtherType)).Select(n => Obj("Window_" + n, g)).ToArray();

            Windows(ui);

            GameObject gateways = Obj("GateWayWindow", g);
            var list = ui.CS_GateWay = Make<GateWayList>("GateWayList", gateways);
            list.i_gatewaySizeX = 1; list.i_gatewaySizeY = 12;
            GameObject item = Obj("GateWayItem");
            item.AddComponent<BoxCollider>().isTrigger = true;
            item.AddComponent<GateWayItem>().UILabel_floor = Make<UILabel>("Floor", item);
            list.Trans_items = Prefab(item).transform;

            ui.Trans_viewHitDamagePos = Obj("HitDamages", g).transform;
            GameObject dmg = Obj("HitDamage");
            dmg.AddComponent<UILabel>();
            dmg.AddComponent<ViewDamageCenter>();
            ui.Trans_viewHitDamage = Prefab(dmg).transform;

            var buffs = Make<UseBuffManager>("BuffView", g, "BuffViewManager");
            buffs.gameObject.AddComponent<UISprite>();
            buffs.GObj_buffViewWindow = Obj("BuffViewWindow", buffs.gameObject);
            buffs.UI_buffList = new[] { Make<UISprite>("BuffIcon_1", Obj("BuffRow_1", buffs.gameObject)), Make<UISprite>("BuffIcon_2", Obj("BuffRow_2", buffs.gameObject)) };
            buffs.UI_buffTime = new[] { Make<UILabel>("BuffTime_1", buffs.UI_buffList[0].gameObject), Make<UILabel>("BuffTime_2", buffs.UI_buffList[1].gameObject) };

            var dungeon = ui.CS_eventDungeonUI = Make<EventDungeon_UI>("EventDungeonUI", g);
            dungeon.GObj_Success = Obj("EventDungeon_Success", dungeon.gameObject, null, false);
            dungeon.GObj_Fail = Obj("EventDungeon_Fail", dungeon.gameObject, null, false);
            Widgets(dungeon);

            var loading = Make<LoadingPage>("LoadingPage", g, "LoadingPage");
            GameObject shown = Obj("LoadingPanel", loading.gameObject);
            loading.Gobj_enable = shown;
            loading.UI_BG = Make<UISprite>("Loading_BG", shown);
            loading.UI_loadingBar = Make<UISlider>("Loading_Bar", shown);
            loading.UI_loadingADView = Make<UISprite>("Loading_ADView", shown);

            ui.UI_portal = Make<UISprite>("UI_portal", g, null, false);
            Widgets(ui);
            return Prefab(root);
        }

        /// <summary>
        /// GObj_UIWindow by UIWindowType: [0] the frame shown with every window but the store, then
        /// Char, Item, Skill and Store under one container; the inventory and store lists beside them.
        /// </summary>
        static void Windows(UIManager ui)
        {
            GameObject g = ui.gameObject;
            GameObject frame = Obj("WindowFrame", g);
            foreach (var t in new[] { UIWindowType.Btn_Char, UIWindowType.Btn_Item, UIWindowType.Btn_Skill, UIWindowType.Btn_Store, UIWindowType.Btn_Portal })
                Button<UI_Window>(t.ToString(), g, b => b.BtnType = t);
            foreach (var t in new[] { UIWindowType.Btn_Exit, UIWindowType.Btn_Left, UIWindowType.Btn_Right })
                Button<UI_Window>(t.ToString(), frame, b => b.BtnType = t);
            GameObject box = Obj("Windows", g);
            ui.GObj_UIWindow = new GameObject[(int)UIWindowType.Btn_Store + 1];
            ui.GObj_UIWindow[0] = frame;
            var state = Make<Char_StatesView>("CharWindow", box);
            state.Label_info = Enumerable.Range(0, 11).Select(i => Make<UILabel>("CharInfo_" + i, state.gameObject)).ToArray();
            state.UI_charImage = Make<UISprite>("CharImage", state.gameObject);
            ui.GObj_UIWindow[(int)UIWindowType.Btn_Char] = state.gameObject;
            ui.GObj_UIWindow[(int)UIWindowType.Btn_Item] = Obj("ItemWindow", box);
            ui.GObj_UIWindow[(int)UIWindowType.Btn_Skill] = Obj("SkillWindow", box);
            ui.GObj_UIWindow[(int)UIWindowType.Btn_Store] = Obj("StoreWindow", box);
            ui.SkillTree = Enumerable.Range(0, 14).Select(i => SkillSlot(ui.GObj_UIWindow[(int)UIWindowType.Btn_Skill], i)).ToArray();
            ui.GObj_ScrollList = new[] { InventoryList(g), StoreList(g) };
            Button<UI_ItemSelect>("Btn_Inventory_EQUIP", ui.GObj_UIWindow[(int)UIWindowType.Btn_Item], b => b.UI_menuType = UIWindowType.Btn_Inventory_EQUIP);
            Button<UI_ItemSelect>("Btn_Inventory_DELETE", ui.GObj_UIWindow[(int)UIWindowType.Btn_Item], b => b.UI_menuType = UIWindowType.Btn_Inventory_DELETE);
            Button<UI_ItemSelect>("Btn_Store_Buy", ui.GObj_UIWindow[(int)UIWindowType.Btn_Store], b => b.UI_menuType = UIWindowType.Btn_Store_Buy);
            Button<UI_ItemSelect>("Btn_Store_Sell", ui.GObj_UIWindow[(int)UIWindowType.Btn_Store], b => b.UI_menuType = UIWindowType.Btn_Store_Sell);
        }

        /// <summary>A bag, store or equip slot: icon, name and empty sprites, the atlases, and its tap target.</summary>
        static GameObject ItemSlot(string name, bool equip, UIAtlas[] atlases)
        {
            var it = Make<UI_Items>(name);
            it.is_SetItem = equip;
            it.UI_image = Make<UISprite>(name + "_Image", it.gameObject);
            it.UI_name = Make<UISprite>(name + "_Name", it.gameObject);
            it.UI_emptyName = Make<UISprite>(name + "_Empty", it.gameObject);
            if (equip) it.UI_unEquip = Make<UISprite>(name + "_UnEquip", it.gameObject);
            it.UIAtlas_items = new[] { atlases[0], atlases[1] };
            it.UIAtlas_name = new[] { atlases[2], atlases[3] };
            if (equip) Button<Btn_UnEQUIP>(name + "_Btn", it.gameObject);
            else Button<UI_ItemSelect>(name + "_Btn", it.gameObject);
            return it.gameObject;
        }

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
            c.Trans_items = Prefab(ItemSlot("InvenSlot", false, atlases)).transform;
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
            c.i_storeSizeX = 3; c.i_storeSizeY = 2;
            c.UI_select = Make<UISprite>("Store_Select", st);
            c.GObj_sub = Obj("Store_Sub", st);
            c.Trans_items = Prefab(ItemSlot("StoreSlot", false, Atlases())).transform;
            c.Gobj_notEnoughGold = Obj("NotEnoughGold", st, null, false);
            return list;
        }

        /// <summary>A skill tree slot: its icon (tapped for the description), name, level, upgrade button and base-skill mark.</summary>
        static SkillBook SkillSlot(GameObject window, int i)
        {
            string type = ((UISkillType)i).ToString();
            GameObject g = Obj("SkillSlot_" + type, window, null, i != (int)UISkillType.BaseSkill_1_Passive && i != (int)UISkillType.BaseSkill_2_Passive);
            g.AddComponent<UISprite>();
            g.AddComponent<BoxCollider>().isTrigger = true;
            var book = g.AddComponent<SkillBook>();
            book.UI_name = Make<UISprite>("SkillName_" + type, g);
            book.UI_level = Make<UILabel>("SkillLV_" + type, g);
            if (i <= (int)UISkillType.Skill_3)
                book.CS_upgradeBtn = Button<UI_SkillUpgradeBtn>("SkillUpgrade_" + type, g);
            if (i == (int)UISkillType.BaseSkill_1 || i == (int)UISkillType.BaseSkill_2)
                book.GObj_baseSelect = Make<UISprite>("SkillSelect_" + type, g, null, i == (int)UISkillType.BaseSkill_1).gameObject;
            return book;
        }
    }
}
