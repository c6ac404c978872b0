/*
 * Plays the game's ad and jewel-shop flows end to end through the shared world-play helpers: each
 * test starts a new game, taps named buttons, lets game time pass and reads the HUD state back.
 * FinishNextVideoForTest and AnswerPaidForTest arm the next rewarded video or the next billing
 * answer. Each test first acts without arming them and expects nothing granted, then arms one and
 * expects the reward.
 */
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>Revival and buffs by rewarded video, the jewel shop and its billing.</summary>
    public class AdsTests : WorldPlay
    {
        /// <summary>
        /// A change of −1000 HP kills the fresh hero, and the 1.5 s wait lets the death screen with
        /// its revival buttons come up before they are tapped.
        /// </summary>
        void Die()
        {
            Hud.Set_UIUpdateType(UIUpdateType.HP, -1000);
            Wait(1.5f);
        }

        [Fact]
        public void ReviveByAd_WithNoAdSaysSoAndReturnsToTheDeathScreen_AFinishedVideoRevivesAtHalf()
        {
            NewGame();
            Die();
            Tap("Btn_Revival_AD");
            Wait(0.1f);
            // With no video armed, the no-ad notice shows within 0.1 s and is gone 1.1 s later.
            // The hero is left dead on the revival screen with the ad manager's object inactive.
            Assert.True(Hud.UI_noADs.enabled);
            Wait(1.1f);
            Assert.False(Hud.UI_noADs.enabled);
            Assert.NotNull(Find("BTN_Revival"));
            Assert.False(Hud.CS_ADManager.gameObject.activeSelf);
            Assert.False(Hero.Char_playState);

            RewardedVideoAd.FinishNextVideoForTest();
            Tap("Btn_Revival_AD");
            Wait(0.1f);
            Assert.True(Hero.Char_playState);
            // Half of the maximum HP is expected, within 0.5, with the game clock back at normal
            // speed.
            Assert.Equal(Hud.MaxEnergy(UIUpdateType.HP) / 2f, Hud.CharEnergy_HP, 0.5f);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Hud.CS_ADManager.gameObject.activeSelf);
        }

        [Fact]
        public void AdBuffButton_GrantsAPointOnlyForAFinishedVideo_AndThePointBuysABuff()
        {
            NewGame();
            AtNpc(NPC_Menus.ads);
            // With no video armed, the tap grants no view point and opens no buff window.
            Tap("AD_Buff");
            Assert.Equal(0, Hud.CharAbillity_ADViewCount);
            Assert.Null(Find("Window_AD_Buff"));

            RewardedVideoAd.FinishNextVideoForTest();
            Tap("AD_Buff");
            Assert.Equal(1, Hud.CharAbillity_ADViewCount);
            Assert.Equal("1", Label("UI_ADViewCount"));
            // Spending the point on ADBuff_Gold25 takes the count from 1 back to 0 and puts up the
            // first buff icon.
            Tap("ADBuff_Gold25");
            Tap("ADBuff_Yes");
            Assert.Equal(0, Hud.CharAbillity_ADViewCount);
            Assert.NotNull(Find("BuffIcon_1"));
        }

        [Fact]
        public void JewelPacks_GoToBillingWhichAnswersUnpaid_OnlyAPaidAnswerCreditsThem()
        {
            NewGame();
            AtNpc(NPC_Menus.Store);
            Tap("Store_JewelShop");
            Tap("Shop_BuyJewel_10");
            Tap("Shop_Btn_Buy");
            // With billing not armed, the pack is not credited.
            Assert.Equal(0, UIManager.CharAbillity_Jewel);

            GameBillingManagerExample.AnswerPaidForTest();
            Tap("Shop_BuyJewel_30");
            Tap("Shop_Btn_Buy");
            Assert.Equal(30, UIManager.CharAbillity_Jewel);
            Assert.Equal("30", Label("Jewel_HUD"));
        }

        [Fact]
        public void Jewels_BuyGoldAndTheBagGreyedOnceOwned_AndShortJewelsSaySo()
        {
            NewGame();
            // With 9 jewels, gold 1000 costs one (9 to 8) and the bag costs the remaining eight (8
            // to 0). The gold-double purchase then finds none left and shows the not-enough
            // notice.
            UIManager.CharAbillity_Jewel = 9;
            AtNpc(NPC_Menus.Store);
            Tap("Store_JewelShop");
            Tap("Shop_BuyGold_1000");
            Tap("Shop_Btn_Buy");
            Assert.Equal(1000, Hud.CharAbility_Gold);
            Assert.Equal(8, UIManager.CharAbillity_Jewel);

            Tap("Shop_Buy_Bag");
            Tap("Shop_Btn_Buy");
            Assert.Equal(1, Hud.CharAbillity_AddBag);
            Assert.Equal(0, UIManager.CharAbillity_Jewel);
            Assert.Equal(Color.gray, Find("Shop_Buy_Bag").GetComponent<UISprite>().color);

            Tap("Shop_Buy_GoldDouble");
            Tap("Shop_Btn_Buy");
            Assert.Equal(0, Hud.CharAbillity_GoldDouble);
            Assert.NotNull(Find("Shop_NotEnoughJewel"));
        }
    
        [Fact]
        public void LoadingPageAdOffer_TakenDuringALoadGivesAPotionOfEachForAFinishedVideo()
        {
            NewGame();
            // Sending the hero to town starts a load, and 0.1 s in, the loading page's ad button
            // is there to tap.
            Hero.MoveScene(SceneType.Home_Town, false);
            Wait(0.1f);
            RewardedVideoAd.FinishNextVideoForTest();
            Tap("Loading_ADView");
            Assert.True(Hero.LoadingADViewClick);
            // Three seconds cover the load and the video's reward: one potion of each, the click
            // flag cleared and time running at 1 again.
            Wait(3f);
            Assert.Equal("1", Label("PotionNumHP"));
            Assert.Equal("1", Label("PotionNumMP"));
            Assert.False(Hero.LoadingADViewClick);
            Assert.Equal(1f, Time.timeScale);
        }
    
        [Fact]
        public void EventDungeonButton_WithoutTheKeyNeedsAFinishedVideo_WithTheKeyEntersAtOnce()
        {
            NewGame();
            AtNpc(NPC_Menus.ads);
            // Without a key or an armed video, the hero is still in Town three seconds later.
            Tap("AD_EventDungeon");
            Wait(3f);
            Assert.Equal("Town", Application.loadedLevelName);

            RewardedVideoAd.FinishNextVideoForTest();
            Tap("AD_EventDungeon");
            Arrive("tomb");

            // Holding one dungeon key, the hero sees the button's no-ad sprite, and the tap enters
            // the tomb at once.
            Hud.CharAbillity_DungeonKey = 1;
            Hero.MoveScene(SceneType.Home_Town, false);
            Arrive("Town");
            AtNpc(NPC_Menus.ads);
            Assert.Equal("txt_graveyard_no_ad", Sprite("AD_EventDungeon"));
            Tap("AD_EventDungeon");
            Arrive("tomb");
        }
    }
}
