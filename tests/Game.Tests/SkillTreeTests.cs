using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>Job 13: the skill tree window, its upgrade buttons and the base skill choice.</summary>
    public class SkillTreeTests : Play
    {
        static bool UpgradeButtonsShown() =>
            Enumerable.Range(0, (int)UISkillType.Skill_3 + 1).Any(i => Find("SkillUpgrade_" + (UISkillType)i) != null);

        [Fact]
        public void Upgrade_SpendsThePointShowsAndSavesTheLevelAndMakesSkillOneUsable()
        {
            NewGame(type: 0);
            Hud.Set_CharExp_Accumulation(400);
            Assert.Equal("1", Label("UI_charSkillPoint"));
            Assert.False(Hud.UIBtn_Menus[(int)SkillBtnType.Skill_no1].Set_UsedSkill);

            Tap("Btn_Skill");
            Assert.True(UpgradeButtonsShown());
            Tap("SkillUpgrade_Skill_1");

            Assert.Equal("0", Label("UI_charSkillPoint"));
            Assert.Equal("1", Label("SkillLV_Skill_1"));
            Assert.Contains("SkillLV_4=1", File.ReadAllText(Path.Combine(SaveDir, "PlayerInfo_0.txt")));
            Assert.True(Hud.UIBtn_Menus[(int)SkillBtnType.Skill_no1].Set_UsedSkill);
            Assert.False(UpgradeButtonsShown());
        }

        [Fact]
        public void NoPoints_HideTheUpgradeButtons()
        {
            NewGame();
            Tap("Btn_Skill");
            Assert.False(UpgradeButtonsShown());
        }

        [Fact]
        public void BaseSkillIcon_SwitchesTheBaseAttackAndShowsItsDescriptionForThreeSeconds()
        {
            NewGame(type: 0);
            Assert.Equal(UISkillType.BaseSkill_1, Hero.CharUseAttackSkill);
            Tap("Btn_Skill");
            Tap("SkillSlot_BaseSkill_2");
            Assert.Equal(UISkillType.BaseSkill_2, Hero.CharUseAttackSkill);
            Assert.NotNull(Find("SkillSelect_BaseSkill_2"));
            Assert.Null(Find("SkillSelect_BaseSkill_1"));
            Assert.Same(Hud.Tex_joystick[1], Hero.GetComponentsInChildren<EasyJoystick>(true).Single(j => j.CompareTag("JoyStick_R")).touchTexture);
            Assert.True(Hud.UI_description.gameObject.activeInHierarchy);
            Assert.NotEqual("", Hud.UI_description.spriteName);
            Tap("Btn_Exit");
            Wait(3.2f);
            Assert.False(Hud.UI_description.gameObject.activeInHierarchy);
        }

        [Theory]
        [InlineData(0, "sub skill button2_1", "FireBall")]
        [InlineData(1, "sub skill button3_1", "IceBall")]
        [InlineData(2, "sub skill button1_1", "Lightning")]
        public void EachElement_ShowsItsOwnTree(int type, string skillOneIcon, string baseOneIcon)
        {
            NewGame(type);
            Tap("Btn_Skill");
            Assert.Equal(skillOneIcon, Sprite("SkillSlot_Skill_1"));
            Assert.Equal(baseOneIcon, Sprite("SkillSlot_BaseSkill_1"));
        }
    }
}
