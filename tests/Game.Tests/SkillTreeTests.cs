/*
 * Exercises the skill tree window on a fire character. The first test spends skill points through
 * the upgrade buttons, then checks the labels, the slot's save file, and the HP bar after a
 * restart. The second picks the second base skill and checks its description window.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>The skill tree window, its upgrade buttons and the base skill choice.</summary>
    public class SkillTreeTests : Play
    {
        /// <summary>
        /// True when any upgrade button is found; the buttons are looked up by the names of the
        /// UISkillType values from 0 through Skill_3.
        /// </summary>
        static bool UpgradeButtonsShown() =>
            Enumerable.Range(0, (int)UISkillType.Skill_3 + 1).Any(i => Find("SkillUpgrade_" + (UISkillType)i) != null);

        [Fact]
        public void Upgrade_SpendsThePointShowsAndSavesTheLevel_SkillOneBecomesUsable_HealthUpRaisesMaxHP()
        {
            NewGame(type: 0);
            // 1200 exp gives the two skill points that the label shows next.
            Hud.Set_CharExp_Accumulation(1200);
            Assert.Equal("2", Label("UI_charSkillPoint"));
            // Skill one cannot be used before it has a level.
            Assert.False(Hud.UIBtn_Menus[(int)SkillBtnType.Skill_no1].Set_UsedSkill);

            Tap("Btn_Skill");
            Assert.True(UpgradeButtonsShown());
            Tap("SkillUpgrade_Skill_1");
            Tap("SkillUpgrade_Passive_healthup");

            Assert.Equal("0", Label("UI_charSkillPoint"));
            Assert.Equal("1", Label("SkillLV_Skill_1"));
            Assert.Equal("1", Label("SkillLV_Passive_healthup"));
            // Both upgrades are written to slot 0's save at once, while the game is still running.
            string save = File.ReadAllText(Path.Combine(SaveDir, "PlayerInfo_0.txt"));
            Assert.Contains("SkillLV_4=1", save);
            Assert.Contains("SkillLV_7=1", save);
            Assert.True(Hud.UIBtn_Menus[(int)SkillBtnType.Skill_no1].Set_UsedSkill);
            // With both points spent, the upgrade buttons are gone.
            Assert.False(UpgradeButtonsShown());

            // The HP bar is rebuilt from the passive level when the slot is played again: health up doubles it.
            Engine.Reset();
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_Play");
            Wait(4f);
            Assert.Equal(50f, Hud.MaxEnergy(UIUpdateType.HP));
            Tap("Btn_Skill");
            Assert.Equal("1", Label("SkillLV_Passive_healthup"));
            Assert.False(UpgradeButtonsShown());
        }

        [Fact]
        public void BaseSkillIcon_SwitchesTheBaseAttackAndShowsItsDescriptionUntilItsExit()
        {
            NewGame(type: 0);
            Assert.Equal(UISkillType.BaseSkill_1, Hero.CharUseAttackSkill);
            Tap("Btn_Skill");
            Tap("SkillSlot_BaseSkill_2");
            Assert.Equal(UISkillType.BaseSkill_2, Hero.CharUseAttackSkill);
            Assert.NotNull(Find("SkillSelect_BaseSkill_2"));
            Assert.Null(Find("SkillSelect_BaseSkill_1"));
            // Choosing base skill 2 gives the right stick the touch texture Tex_joystick[1];
            // passing true to GetComponentsInChildren also finds the stick if it is inactive.
            Assert.Same(Hud.Tex_joystick[1], Hero.GetComponentsInChildren<EasyJoystick>(true).Single(j => j.CompareTag("JoyStick_R")).touchTexture);
            Assert.True(Hud.UI_description.gameObject.activeInHierarchy);
            Assert.NotEqual("", Hud.UI_description.spriteName);
            Tap("Description_Exit");
            Assert.False(Hud.UI_description.gameObject.activeSelf);
        }
    }
}
