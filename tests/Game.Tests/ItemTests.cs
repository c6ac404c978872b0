/*
 * Drives the bag, the equipment slots and the store through taps on a new game, reading results
 * back from sprite names, labels and the hero's ItemEffect. Items go straight into the bag through
 * GetInventory_Item, and the tests compare the damage label CharInfo_6 before and after equipping.
 * The last test resets the engine and plays slot 0 again, so the bag and equipment must come back
 * from the save.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>The bag, equipment, the store, and keeping them across a restart.</summary>
    public class ItemTests : Play
    {
        static ItemEffect Items => GameObject.FindWithTag("Player_").GetComponent<ItemEffect>();
        /// <summary>
        /// Answers the sprite name of the numbered bag image, or an empty string when that object
        /// is missing or its sprite is disabled.
        /// </summary>
        static string Bag(int i) => Find("InvenSlot_Image#" + i)?.GetComponent<UISprite>() is UISprite s && s.enabled ? s.spriteName : "";

        /// <summary>
        /// Answers the sprite name of the i-th sprite called name, counting from 0 in
        /// FindObjectsOfType order. It answers an empty string when that sprite is disabled and
        /// null when fewer than i+1 exist; n++ compares before it counts, so i = 0 matches the
        /// first.
        /// </summary>
        static string Slot(string name, int i)
        {
            int n = 0;
            foreach (UISprite s in Object.FindObjectsOfType<UISprite>())
                if (s.name == name && n++ == i) return s.enabled ? s.spriteName : "";
            return null;
        }

        [Fact]
        public void Bag_SelectShowsThePriceEquipWearsWithItsEffectUnequipReturnsDeleteRemoves()
        {
            NewGame();
            Items.GetInventory_Item(ItemType.Item_STAFF, ItemGrade.Epic, 50);
            Items.GetInventory_Item(ItemType.Item_RING, ItemGrade.Normal, 3);
            Tap("Btn_Item");
            Assert.Equal("staff_E_5", Slot("InvenSlot_Image", 0));
            Tap("InvenSlot_Btn#0");
            Assert.NotEqual("", Label("UI_store_SellPrice"));

            Tap("Btn_Char");
            string damage = Label("CharInfo_6");
            Tap("Btn_Item");
            Tap("InvenSlot_Btn#0");
            Tap("Btn_Inventory_EQUIP");
            Assert.Equal("staff_E_5", Sprite("Equip_Staff_Image"));
            // Equipping takes the staff out of the bag, so the ring moves up into slot 0.
            Assert.Equal("ring_N_4", Slot("InvenSlot_Image", 0));
            Tap("Btn_Char");
            Assert.True(float.Parse(Label("CharInfo_6")) > float.Parse(damage));

            Tap("Btn_Item");
            Tap("Equip_Staff_Btn");
            // Unequipping puts the staff back after the ring, in slot 1.
            Assert.Equal("staff_E_5", Slot("InvenSlot_Image", 1));
            Tap("Btn_Char");
            Assert.Equal(damage, Label("CharInfo_6"));

            Tap("Btn_Item");
            Tap("InvenSlot_Btn#0");
            Tap("Btn_Inventory_DELETE");
            Assert.Equal("staff_E_5", Slot("InvenSlot_Image", 0));
            // With one item left the count is 0: these tests read InventoryItemCount as the
            // highest filled index, which is -1 for an empty bag.
            Assert.Equal(0, Items.InventoryItemCount());
        }

        [Fact]
        public void Unequip_IsRefusedWhenTheBagIsFull()
        {
            NewGame();
            for (int i = 0; i < 10; i++) Items.GetInventory_Item(ItemType.Item_RING, ItemGrade.Normal, i);
            Tap("Btn_Item");
            Tap("InvenSlot_Btn#0");
            Tap("Btn_Inventory_EQUIP");
            Assert.Equal(8, Items.InventoryItemCount());
            Tap("Equip_Ring_Btn");
            Assert.Equal("ring_N_1", Sprite("Equip_Ring_Image"));
            // The count is 8 both before and after the Equip_Ring_Btn tap, so the worn ring did
            // not come back into the bag.
            Assert.Equal(8, Items.InventoryItemCount());
        }

        [Fact]
        public void Store_BuyTakesGoldForAPotionOrSaysThereIsNotEnough_SellPaysAndRemoves()
        {
            NewGame();
            Hud.CharAbility_Gold = 60;
            Items.GetInventory_Item(ItemType.Item_AMULET, ItemGrade.Rare, 25);
            AtNpc(NPC_Menus.Store);
            Tap("Store_Open");
            // With no slot picked, Buy buys nothing.
            Tap("Btn_Store_Buy");
            Assert.Equal(60, Hud.CharAbility_Gold);
            Tap("StoreSlot_Btn#0");
            Tap("Btn_Store_Buy");
            // Store slot 0 costs 50 here: the 60 gold drops to 10 and one HP potion is added.
            Assert.Equal(10, Hud.CharAbility_Gold);
            Assert.Equal("1", Label("PotionNumHP"));

            Tap("StoreSlot_Btn#0");
            Tap("Btn_Store_Buy");
            // With 10 gold the same buy is refused, and the NotEnoughGold object appears.
            Assert.Equal(10, Hud.CharAbility_Gold);
            Assert.NotNull(Find("NotEnoughGold"));

            Tap("InvenSlot_Btn#0");
            Tap("Btn_Store_Sell");
            Assert.True(Hud.CharAbility_Gold > 10);
            // Selling the only item pays gold and empties the bag, so the count falls from 0 to
            // -1.
            Assert.Equal(-1, Items.InventoryItemCount());
        }

        [Fact]
        public void BagAndEquipment_SurviveARestartOfTheProgram()
        {
            NewGame();
            Items.GetInventory_Item(ItemType.Item_STAFF, ItemGrade.Rare, 30);
            Items.GetInventory_Item(ItemType.Item_RING, ItemGrade.Epic, 52);
            Tap("Btn_Item");
            Tap("InvenSlot_Btn#0");
            Tap("Btn_Inventory_EQUIP");
            Tap("Btn_Char");
            string damage = Label("CharInfo_6");

            // Resetting the engine and starting the host again makes the slot load from the files
            // in SaveDir; the 4 s wait matches NewGame's wait to reach Town.
            Engine.Reset();
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_Play");
            Wait(4f);
            Tap("Btn_Item");
            Assert.Equal("staff_R_4", Sprite("Equip_Staff_Image"));
            Assert.Equal("ring_E_3", Slot("InvenSlot_Image", 0));
            Tap("Btn_Char");
            Assert.Equal(damage, Label("CharInfo_6"));
        }
    }
}
