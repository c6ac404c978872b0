/*
 * Walks the hero over pickups in cave 1 and checks what they leave: gold piles from a chest that
 * count up on the HUD, a dropped potion that is added to the potion counts, and an item box from
 * the big chest that goes into the bag. Pickups are either reached with Goto, or spawned beside
 * the hero through the SpawnManager and stepped onto by setting his position.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>Chests, dropped potions and item boxes picked up by walking over them.</summary>
    public class PickupTests : WorldPlay
    {
        static SpawnManager Spawner => GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
        static ItemEffect Items => Hero.GetComponent<ItemEffect>();

        /// <summary>
        /// Each test starts in cave 1: a new game, the Town gateway, then Arrive waits until the
        /// scene has loaded.
        /// </summary>
        void InCaveOne()
        {
            NewGame();
            Goto("GateWay");
            Arrive("cave1");
        }

        [Fact]
        public void Chest_PaysGoldPilesThatCountUpOnTheHud()
        {
            InCaveOne();
            Goto("Chest");
            Wait(1.1f);
            // About a second after the chest opens, Gold_viewDelay piles lie on the ground.
            Assert.NotEmpty(Object.FindObjectsOfType<Gold_viewDelay>());
            Wait(1.1f);
            Assert.StartsWith("+", Label("UI_charGold"));
            Assert.EndsWith("GOLD", Label("UI_charGold"));
            // The HUD already shows a "+… GOLD" gain while the gold total is still 0, so the gold
            // is added later.
            Assert.Equal(0, Hud.CharAbility_Gold);
            Wait(2.5f);
            // By 4.7 s after opening (1.1 + 1.1 + 2.5) the gold has arrived, between 45 and 100,
            // and the label is back to a single space.
            Assert.InRange(Hud.CharAbility_Gold, 45, 100);
            Assert.Equal(" ", Label("UI_charGold"));
        }

        [Fact]
        public void DroppedPotion_WalkedOverRaisesThePotionCount()
        {
            InCaveOne();
            // The potion is spawned 3 units along x, so the hero is not on it until he is moved
            // there.
            Spawner.Spawn_DropPotion(true, HeroAt + new Vector3(3, 0, 0));
            Wait(0.1f);
            GameObject potion = Object.FindObjectsOfType<DropPotion>().Single().gameObject;
            Hero.transform.position = potion.transform.position;
            Wait(0.5f);
            // The potion may raise either count, so the test adds the HP and MP counts together.
            Assert.Equal(1, Hud.PotionCenter(UIUpdateType.HP) + Hud.PotionCenter(UIUpdateType.MP));
            Assert.False(potion.activeSelf);
        }

        [Fact]
        public void BigChest_DropsAnItemBoxThatWalkedOverGoesIntoTheBagWithTheNewItemBlink_AndIsRefusedWhenTheBagIsFull()
        {
            InCaveOne();
            // The big chest opens as the hero passes; a second later its item box lies beside it.
            Goto("BigChest");
            Hero.transform.position += new Vector3(0, 0, -5);
            Wait(1.1f);
            // The big chest leaves no gold piles, only an item box.
            Assert.Empty(Object.FindObjectsOfType<Gold_viewDelay>());
            DropItemBox box = Object.FindObjectOfType<DropItemBox>();
            Assert.Equal(-1, Items.InventoryItemCount());
            Goto(box.name);
            Wait(0.3f);
            Assert.Equal(0, Items.InventoryItemCount());
            Assert.True(Hud.IS_NewItemEffect);
            Tap("Btn_Item");
            Assert.False(Hud.IS_NewItemEffect);
            Assert.StartsWith("staff_N_", Find("InvenSlot_Image").GetComponent<UISprite>().spriteName);
            Tap("Btn_Exit");

            // The box's staff plus these eight makes nine items, index 8.
            for (int i = 0; i < 8; i++) Items.GetInventory_Item(ItemType.Item_STAFF, ItemGrade.Normal, i);
            Hero.transform.position += new Vector3(0, 0, 10);
            Spawner.Spawn_ItemBox(SpawnList.DropItemBox, HeroAt + new Vector3(3, 0, 0), ItemType.Item_AMULET, ItemGrade.Epic);
            Wait(0.1f);
            box = Object.FindObjectOfType<DropItemBox>();
            Hero.transform.position = box.transform.position;
            Wait(0.3f);
            // The count stays at 8 and the amulet box stays active, so the box was not taken.
            Assert.Equal(8, Items.InventoryItemCount());
            Assert.True(box.gameObject.activeSelf);
        }
    }
}
