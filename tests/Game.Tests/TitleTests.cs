/*
 * Drives the title flow from a fresh start: boot, the slot list read from PlayerInfo_N.txt files,
 * creating a character, the timed story pages, deleting a slot, and playing a saved one. Saves are
 * plain key=value lines in SaveDir, so a test can write a slot by hand before Host.Start and read
 * the file back after a tap. The last test sets many values on the HUD, restarts the engine and
 * checks that each one comes back.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Boot, the slot list, creating a character, the story, deleting and playing a slot.</summary>
    public class TitleTests : Play
    {
        /// <summary>
        /// Writes a save for that slot by hand, holding only the keys given.
        /// </summary>
        void SaveSlot(int slot, string lines) => File.WriteAllText(Path.Combine(SaveDir, $"PlayerInfo_{slot}.txt"), lines);

        [Fact]
        public void Boot_ShowsTheMainPageWithoutTheHeroOrTheHud()
        {
            Host.Start();
            Wait(0.5f);
            Assert.Equal("TitleMain", Sprite("Title_BG"));
            Assert.NotNull(Find("Btn_GameStart"));
            Assert.NotNull(GameObject.FindWithTag("SuperManager"));
            // Boot stops at the main page: the SuperManager exists, but there is no hero and no
            // HUD yet.
            Assert.Null(GameObject.FindWithTag("Player_"));
            Assert.Null(GameObject.FindWithTag("UIManager"));
        }

        [Fact]
        public void SlotList_ShowsNewGameForEmptySlotsAndTheSavedOnesFromTheirSaves()
        {
            SaveSlot(1, "SkillType=2\nLV=7\nPlayTime=2026.01.02 03:04\n");
            Host.Start();
            Tap("Btn_GameStart");
            Assert.Equal("select_BG", Sprite("Title_BG"));
            Assert.NotNull(Find("Slot0_NewGame"));
            // An empty slot offers only New Game, and a saved slot only Play.
            Assert.Null(Find("Slot0_Play"));
            Assert.Null(Find("Slot1_NewGame"));
            // SkillType=2 in the save shows the lightning book, and the slot shows LV and PlayTime
            // just as they were written.
            Assert.Equal("sel_book_lightning", Sprite("Slot1_Char"));
            Assert.Equal("7", Label("Slot1_LV"));
            Assert.Equal("2026.01.02 03:04", Label("Slot1_LastPlay"));
        }

        [Fact]
        public void CreateCharacter_PrevAndNextWrapAroundAndGenerateSavesTheSlotAndOpensTheStory()
        {
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot2_NewGame");
            // Creation starts on fire: Prev wraps round to lightning, Next wraps back to fire, and
            // one more Next picks ice, which is saved as SkillType=1.
            Tap("Btn_Prev");
            Assert.Equal("wzd_lightning", Sprite("CharWindow_Char"));
            Tap("Btn_Next");
            Assert.Equal("wzd_fire", Sprite("CharWindow_Char"));
            Tap("Btn_Next");
            Tap("Btn_Generate");

            // Generate writes the slot's save at once, at level 1, and opens the first story page.
            string save = File.ReadAllText(Path.Combine(SaveDir, "PlayerInfo_2.txt"));
            Assert.Contains("SkillType=1", save);
            Assert.Contains("LV=1", save);
            Assert.Equal("story_cut_BG", Sprite("Title_BG"));
            Assert.Equal("txt_story_1", Sprite("Story_Text"));
        }

        [Fact]
        public void Story_PagesLastTenSecondsAndATapTakesASecondOffAtMostOncePerThreeTenths()
        {
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_NewGame");
            Tap("Btn_Generate");
            // A page lasts 10 s, and at 8.5 s the first page still shows. Only the first of the
            // next two taps counts, taking a second off: at 8.7 s the page stands at 9.7 and page
            // 1 remains, while at 9.1 s it passes 10 and page 2 shows. Had both taps counted, page
            // 2 would already show after the 0.2 s wait.
            Wait(8.5f);
            Assert.Equal("txt_story_1", Sprite("Story_Text"));
            Tap("Story");
            Tap("Story");
            Wait(0.2f);
            Assert.Equal("txt_story_1", Sprite("Story_Text"));
            Wait(0.4f);
            Assert.Equal("txt_story_2", Sprite("Story_Text"));
            // Without Skip, the story runs on into Town by itself.
            Wait(22.5f);
            Assert.Equal("Town", Application.loadedLevelName);
        }

        [Fact]
        public void Story_SkipPlaysTheNewCharacterIntoTownAtLevelOneWithItsElement()
        {
            NewGame(type: 1);
            Assert.NotNull(GameObject.FindWithTag("Player_"));
            Assert.Equal("1", Label("UI_charLV"));
            Assert.Equal("txt_ice", Sprite("UI_skillTypeName"));
            // Once in Town, the title's start button is gone.
            Assert.Null(Find("Btn_GameStart"));
        }

        [Fact]
        public void DeleteSlot_NoKeepsTheSaveAndYesRemovesIt()
        {
            SaveSlot(1, "SkillType=0\nLV=3\n");
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot1_Delete");
            Tap("Delete_NO");
            // No closes the delete window and leaves the file and the slot's LV as they were.
            Assert.Null(Find("DeleteWindow"));
            Assert.True(File.Exists(Path.Combine(SaveDir, "PlayerInfo_1.txt")));
            Assert.Equal("3", Label("Slot1_LV"));

            Tap("Slot1_Delete");
            Tap("Delete_YES");
            // Yes removes the file, and the slot offers New Game again.
            Assert.False(File.Exists(Path.Combine(SaveDir, "PlayerInfo_1.txt")));
            Assert.NotNull(Find("Slot1_NewGame"));
        }

        [Fact]
        public void PlaySlot_BringsBackTheProgressAfterTheProgramStartsAnew()
        {
            NewGame();
            UIManager hud = Hud;
            // 450 exp gives level 2 with 50 exp left over, and one skill point, which the Skill_1
            // upgrade below spends.
            hud.Set_CharExp_Accumulation(450);
            hud.CharAbility_Gold = 1234;
            hud.PotionCenter(true, Root_Common.UIUpdateType.HP, 3);
            UIManager.CharAbillity_Jewel = 7;
            hud.Jewel_View();
            hud.CharAbillity_AddBag = 1;
            hud.CharAbillity_GoldDouble = 1;
            hud.CharAbillity_DungeonKey = 1;
            hud.LastHaveSeen = 4;
            hud.DeathCount = 2;
            hud.SkillUpgrade(Root_Common.UISkillType.Skill_1);

            Engine.Reset();
            // The jewel count is a static that lives as long as the player and survives
            // Engine.Reset, so it is zeroed here; the 7 read back after the restart must then come
            // from the save.
            UIManager.CharAbillity_Jewel = 0;
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_Play");
            Wait(4f);
            hud = Hud;
            Assert.Equal("Town", Application.loadedLevelName);
            Assert.Equal(1234, hud.CharAbility_Gold);
            Assert.Equal("2", Label("UI_charLV"));
            Assert.Equal(50, hud.CharEnergy_EXP);
            Assert.Equal("0", Label("UI_charSkillPoint"));
            Assert.Equal(1, hud.Require_SkillUpgradeList(Root_Common.UISkillType.Skill_1));
            Assert.Equal("3", Label("PotionNumHP"));
            Assert.Equal("7", Label("Jewel_HUD"));
            Assert.Equal(1, hud.CharAbillity_AddBag);
            Assert.Equal(1, hud.CharAbillity_GoldDouble);
            Assert.Equal(1, hud.CharAbillity_DungeonKey);
            Assert.Equal(4, hud.LastHaveSeen);
            Assert.Equal(2, hud.DeathCount);
        }
    }
}
