/*
 * Drives the HUD on a new game through taps and direct UIManager calls. Results are checked
 * through label text, Time.timeScale, found objects and the slot 0 save text. Long timers are
 * covered by raising Engine.FrameStep and restoring it afterwards. Die is shared by the death
 * tests and ends with the revival button on screen.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>Potions, regeneration, levels, windows, pause, death, buffs, trade and reset.</summary>
    public class HudTests : Play
    {
        /// <summary>
        /// The save file is read afresh on each call, so Contains checks see the latest write.
        /// </summary>
        string Save() => File.ReadAllText(Path.Combine(SaveDir, "PlayerInfo_0.txt"));

        [Fact]
        public void HpPotion_HealsIsRefusedAtFullHpAndGreysOutWhenNoneAreLeft()
        {
            NewGame();
            UIManager hud = Hud;
            // Stocks two HP potions, so the count label steps 2, 1, 0.
            hud.PotionCenter(true, UIUpdateType.HP, 2);
            hud.Set_UIUpdateType(UIUpdateType.HP, -20);
            Tap("HPPotion");
            Assert.Equal(hud.MaxEnergy(UIUpdateType.HP), hud.CharEnergy_HP);
            Assert.Equal("1", Label("PotionNumHP"));
            Assert.Contains("PotionHP=1", Save());

            // After 3.1 s with HP full, a tap leaves the count at 1: a potion is not spent on full
            // HP.
            Wait(3.1f);
            Tap("HPPotion");
            Assert.Equal("1", Label("PotionNumHP"));

            hud.Set_UIUpdateType(UIUpdateType.HP, -20);
            Tap("HPPotion");
            Wait(0.1f);
            Assert.Equal("0", Label("PotionNumHP"));
            // A red channel below 0.5 marks the button as greyed out once the count reaches 0.
            Assert.True(Find("HPPotion").GetComponent<UISprite>().color.r < 0.5f);
        }

        [Fact]
        public void Regeneration_DoublesAfterTwoSecondsWithoutInput()
        {
            NewGame();
            UIManager hud = Hud;
            // A short stick input marks the start of the idle time that the regeneration rate
            // depends on.
            Host.Do("left 0");
            Wait(0.2f);
            Host.Do("left off");
            hud.Set_UIUpdateType(UIUpdateType.MP, -40);
            float start = hud.CharEnergy_MP;
            Wait(1f);
            float firstSecond = hud.CharEnergy_MP - start;
            // Measuring resumes 2.5 s after the last input, and the gain over the next second must
            // be 1.9 to 2.1 times the first.
            Wait(1.5f);
            start = hud.CharEnergy_MP;
            Wait(1f);
            Assert.InRange(hud.CharEnergy_MP - start, firstSecond * 1.9f, firstSecond * 2.1f);
        }

        [Fact]
        public void Experience_RaisesTheLevelAtItsThresholdWithASkillPointAndTheLevelUpImage()
        {
            NewGame();
            UIManager hud = Hud;
            // At 399 experience the level is still 1; one more point reaches the threshold of 400
            // and gives level 2 with one skill point.
            hud.Set_CharExp_Accumulation(399);
            Assert.Equal("1", Label("UI_charLV"));
            hud.Set_CharExp_Accumulation(1);
            Assert.Equal("2", Label("UI_charLV"));
            Assert.Equal("1", Label("UI_charSkillPoint"));
            Assert.True(hud.UI_charLVUpImage.enabled);
            Assert.Contains("LV=2", Save());
            Assert.NotNull(Find("LvUpEffect(Clone)"));
            // After 1.1 s both the level-up image and the effect clone are gone.
            Wait(1.1f);
            Assert.False(hud.UI_charLVUpImage.enabled);
            Assert.Null(Find("LvUpEffect(Clone)"));
        }

        [Fact]
        public void Windows_PageLeftAndRightWithTimeFrozenButTheStoreKeepsTimeRunning()
        {
            NewGame();
            Tap("Btn_Char");
            Assert.Equal(0f, Time.timeScale);
            Assert.NotNull(Find("Char_Window"));
            // The character window fills all eleven info labels, CharInfo_0 to CharInfo_10.
            for (int i = 0; i < 11; i++) Assert.NotEqual("", Label("CharInfo_" + i));
            Tap("Btn_Right");
            Assert.NotNull(Find("Item_Window"));
            // The windows cycle in three: Right goes Char, Item, then one more, and back to Char,
            // and Left from Char lands on Skill.
            Tap("Btn_Right");
            Tap("Btn_Right");
            Assert.NotNull(Find("Char_Window"));
            Tap("Btn_Left");
            Assert.NotNull(Find("Skill_Window"));
            Tap("Btn_Exit");
            Assert.Equal(1f, Time.timeScale);
            Assert.Null(Find("Skill_Window"));

            // Opened through UIWindow_Center, the store does not freeze time as the other windows
            // do.
            Hud.UIWindow_Center(UIWindowType.Btn_Store);
            Assert.NotNull(Find("Store_Window"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void Pause_FreezesTheGameAndResumeGoesOn()
        {
            NewGame();
            Tap("Btn_Pause");
            Assert.Equal(0f, Time.timeScale);
            Assert.NotNull(Find("IMG_Pause"));
            Tap("BTN_Resume");
            Assert.Equal(1f, Time.timeScale);
            Assert.Null(Find("IMG_Pause"));
            // Resuming also removes the restart button that shares the pause screen.
            Assert.Null(Find("BTN_ReStart"));
        }

        /// <summary>
        /// Takes 1000 HP and waits 1.5 s so that the death screen and its revival button are up
        /// before returning.
        /// </summary>
        void Die()
        {
            Hud.Set_UIUpdateType(UIUpdateType.HP, -1000);
            Wait(1.5f);
            Assert.NotNull(Find("BTN_Revival"));
        }

        [Fact]
        public void Death_CountsAndRevivalTakesAJewelOrSaysThereIsNone()
        {
            NewGame();
            Die();
            Assert.Equal(1, Hud.DeathCount);
            Assert.Contains("DeathCount=1", Save());

            // With no jewels, revival shows a no-jewel notice, and 1.1 s later the revival button
            // is back.
            Tap("BTN_Revival");
            Assert.NotNull(Find("Btn_Revival_NoJewel"));
            Wait(1.1f);
            Assert.NotNull(Find("BTN_Revival"));

            // One jewel is enough: it is spent and the hero returns with full HP and the game
            // running.
            UIManager.CharAbillity_Jewel = 1;
            Tap("BTN_Revival");
            Assert.Equal(0, UIManager.CharAbillity_Jewel);
            Assert.Equal(Hud.MaxEnergy(UIUpdateType.HP), Hud.CharEnergy_HP);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(Hero.Char_playState);
        }

        [Fact]
        public void DeathScreen_GoToTitleHidesTheHeroAndRestartReturnsToTown()
        {
            NewGame();
            Die();
            Tap("BTN_ReStart");
            Wait(3f);
            Assert.Equal("Town", Application.loadedLevelName);
            Assert.Equal(Hud.MaxEnergy(UIUpdateType.HP), Hud.CharEnergy_HP);

            Die();
            Tap("Btn_GoTitle");
            Wait(3f);
            Assert.Equal("Title_select", Application.loadedLevelName);
            // Going to the title screen leaves no object tagged as player or UIManager.
            Assert.Null(GameObject.FindWithTag("Player_"));
            Assert.Null(GameObject.FindWithTag("UIManager"));
            Assert.NotNull(Find("Btn_GameStart"));
        }

        [Fact]
        public void JewelBuff_StartsInASlotShowsItsTimeOnATapAndEndsAfterThirtyMinutesOrAtDeath()
        {
            NewGame();
            // Two jewels: buying the buff costs one, so one is left.
            UIManager.CharAbillity_Jewel = 2;
            AtNpc(NPC_Menus.Store);
            Tap("Store_JewelBuff");
            Tap("JewelBuff_Gold100");
            Tap("JewelBuff_Yes");
            Assert.Equal(1, UIManager.CharAbillity_Jewel);
            Assert.NotNull(Find("BuffIcon_1"));
            Tap("BuffView");
            Assert.NotNull(Find("BuffViewWindow"));
            // Right after purchase, the remaining time reads in the 29s, counting down from thirty
            // minutes.
            Assert.StartsWith("29", Label("BuffTime_1"));

            // Ten minutes on, a second buff takes the other slot; the first ends at thirty minutes, the second at death.
            Engine.FrameStep = 0.5f;
            Wait(600f);
            Tap("JewelBuff_Exp100");
            Tap("JewelBuff_Yes");
            Assert.NotNull(Find("BuffIcon_2"));
            Wait(1195f);
            Assert.NotNull(Find("BuffIcon_1"));
            // 10 s more passes 1800 s, so the first buff is over; the frame step is restored
            // before the checks.
            Wait(10f);
            Engine.FrameStep = 0.02f;
            Assert.Null(Find("BuffIcon_1"));
            Assert.NotNull(Find("BuffIcon_2"));
            // The second buff has run only 1205 s, so its removal here comes from the death.
            Die();
            Wait(0.1f);
            Assert.Null(Find("BuffIcon_2"));
        }

        [Fact]
        public void GoldForExpTrade_TradesTenGoldAPointAndKeepsTheRest()
        {
            // 95 gold trades for 9 experience points at 10 gold each, and the 5 left over stay.
            NewGame();
            Hud.CharAbility_Gold = 95;
            AtNpc(NPC_Menus.SkillPointReset);
            Tap("NPC_Trade_GoldForExp");
            Tap("Trade_Yes");
            Assert.Equal(5, Hud.CharAbility_Gold);
            Assert.Equal(9f, Hud.CharEnergy_EXP);
            Assert.NotNull(Find("Window_Success_Trade"));

            // The success window is given 1.1 s to close; the next trade with 5 gold then fails
            // and takes nothing.
            Wait(1.1f);
            Tap("NPC_Trade_GoldForExp");
            Tap("Trade_Yes");
            Assert.NotNull(Find("Window_Fail_Trade"));
            Assert.Equal(5, Hud.CharAbility_Gold);
        }

        [Fact]
        public void SkillPointReset_CostsFiveJewelsAndRefundsThePoints()
        {
            NewGame();
            UIManager hud = Hud;
            // 1200 accumulated experience gives two skill points, and the two upgrades spend both.
            hud.Set_CharExp_Accumulation(1200);
            Assert.Equal(2, hud.CharSkillPoint);
            hud.SkillUpgrade(UISkillType.Skill_1);
            hud.SkillUpgrade(UISkillType.BaseSkill_1);
            Assert.Equal(0, hud.CharSkillPoint);

            AtNpc(NPC_Menus.SkillPointReset);
            Tap("NPC_Reset_SkillPoint");
            Tap("Reset_Yes");
            // Without jewels the reset is refused and the points stay spent.
            Assert.NotNull(Find("Window_Fail_Jewel"));
            Assert.Equal(0, hud.CharSkillPoint);

            UIManager.CharAbillity_Jewel = 5;
            // The NPC menu is opened again before the second attempt.
            AtNpc(NPC_Menus.SkillPointReset);
            Tap("NPC_Reset_SkillPoint");
            Tap("Reset_Yes");
            Assert.Equal(0, UIManager.CharAbillity_Jewel);
            // Five jewels pay for the reset: both points come back, and Skill_1 and BaseSkill_1
            // read back 0 and 1 from Require_SkillUpgradeList.
            Assert.Equal(2, hud.CharSkillPoint);
            Assert.Equal(0, hud.Require_SkillUpgradeList(UISkillType.Skill_1));
            Assert.Equal(1, hud.Require_SkillUpgradeList(UISkillType.BaseSkill_1));
        }
    }
}
