// "Title_select": Start_info with the session's prefabs, Title_menu with its four pages (main,
// slot list with the create and delete windows, story, loading).
using System.Linq;
using UnityEngine;

namespace GameHost
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the title scene's objects and wires them to one another. Start_info gets the
        /// super-manager prefab followed by the session prefabs. Title_menu gets its pages, and
        /// each select-page button is given its Title_select and, on a slot, its Title_selectSub.
        /// Each slot has a new-game button and a play panel holding the play and delete buttons and
        /// the slot's labels.
        /// </summary>
        public const int SlotCount = 3;

        static void TitleSelect()
        {
            var start = Make<Start_info>("Start_info");
            // The super-manager prefab is always first in Trans_starts, followed by the session
            // prefabs in the order SessionPrefabs yields them.
            start.Trans_starts = new[] { SuperManagerPrefab() }.Concat(SessionPrefabs()).Select(g => g.transform).ToArray();
            start.Trans_datas = new Transform[0];

            GameObject ui = Obj("TitleUI");
            ui.AddComponent<Camera>().orthographic = true;
            var menu = Make<Title_menu>("Title_menu", ui, "Title_manager");
            menu.UI_BG = Make<UISprite>("Title_BG", ui);

            GameObject main = Obj("MainPage", ui);
            Button<Title_btn>("Btn_GameStart", main, b => b.this_btn = Root_Common.TitleBtnName.GameStart);

            var select = Make<Title_select>("SelectPage", ui, null, false);
            select.CS_TitleManager = menu;
            select.GObj_CharWindow = Obj("CharWindow", select.gameObject, null, false);
            select.UI_customizingChar = Make<UISprite>("CharWindow_Char", select.GObj_CharWindow);
            select.UI_customizingChar.spriteName = "wzd_fire";
            // All four character-window buttons share the Title_selectBtn type, and only BtnName
            // tells them apart, so each tuple pairs an object name with the action it triggers.
            foreach (var (name, type) in new[] { ("Btn_Prev", Root_Common.TitleBtnName.GenerateWindow_Prev), ("Btn_Next", Root_Common.TitleBtnName.GenerateWindow_Next),
                                                 ("Btn_Generate", Root_Common.TitleBtnName.Generate), ("Btn_Exit", Root_Common.TitleBtnName.GenerateWindow_Exit) })
                Button<Title_selectBtn>(name, select.GObj_CharWindow, b => { b.BtnName = type; b.CS_selectManager = select; });
            select.GObj_DeleteWindow = Obj("DeleteWindow", select.gameObject, null, false);
            Button<Title_selectBtn>("Delete_YES", select.GObj_DeleteWindow, b => { b.BtnName = Root_Common.TitleBtnName.Delete_YES; b.CS_selectManager = select; });
            Button<Title_selectBtn>("Delete_NO", select.GObj_DeleteWindow, b => { b.BtnName = Root_Common.TitleBtnName.Delete_NO; b.CS_selectManager = select; });

            // One Title_selectSub per slot: with SlotCount at 3 the slots are Slot0 to Slot2, and
            // plays[i] keeps slot i's play button for the story page.
            select.CS_selectSub = new Title_selectSub[SlotCount];
            var plays = new Title_selectBtn[SlotCount];
            for (int i = 0; i < SlotCount; i++)
            {
                var slot = select.CS_selectSub[i] = Make<Title_selectSub>("Slot" + i, select.gameObject);
                slot.CS_selectManager = select; slot.CS_TitleManager = menu;
                var newGame = Button<Title_selectBtn>("Slot" + i + "_NewGame", slot.gameObject, b => { b.BtnName = Root_Common.TitleBtnName.NewGame; b.CS_selectSub = slot; b.CS_selectManager = select; });
                GameObject panel = Obj("Slot" + i + "_PlayPanel", slot.gameObject, null, false);
                plays[i] = Button<Title_selectBtn>("Slot" + i + "_Play", panel, b => { b.BtnName = Root_Common.TitleBtnName.Play; b.CS_selectSub = slot; b.CS_selectManager = select; });
                Button<Title_selectBtn>("Slot" + i + "_Delete", panel, b => { b.BtnName = Root_Common.TitleBtnName.Delete; b.CS_selectSub = slot; b.CS_selectManager = select; });
                // GObj_Menu's order is fixed: index 0 is the new-game button and index 1 is the
                // play panel with its play and delete buttons and labels.
                slot.GObj_Menu = new[] { newGame.gameObject, panel };
                slot.UI_playChar = Make<UISprite>("Slot" + i + "_Char", panel);
                slot.UI_txtLV = Make<UILabel>("Slot" + i + "_LV", panel);
                slot.UI_txtLastPlayTime = Make<UILabel>("Slot" + i + "_LastPlay", panel);
            }

            var story = Make<Title_Story>("Story", ui, null, false);
            story.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            story.UI_image = Row<UISprite>(story.gameObject, "Story_Cut1", "Story_Cut2", "Story_Text");
            // The story page receives the play buttons in slot order, so element i belongs to Slot
            // i.
            story.CS_charWindowPlay = plays;
            Button<Title_Story_Skip>("Btn_Skip", story.gameObject, b => b.CS_root = story);

            var loading = Make<LoadingPage>("TitleLoadingPage", ui);
            GameObject shown = Obj("TitleLoadingPanel", loading.gameObject);
            // Gobj_enable is the panel child, not the page itself, and the background and loading
            // bar sit under that panel.
            loading.Gobj_enable = shown;
            loading.UI_BG = Make<UISprite>("TitleLoading_BG", shown);
            loading.UI_loadingBar = Make<UISlider>("TitleLoading_Bar", shown);

            // The page order is main 0, select 1, story 2, loading 3, and any index into GObj_menu
            // refers to this order.
            menu.GObj_menu = new[] { main, select.gameObject, story.gameObject, loading.gameObject };
        }
    }
}
