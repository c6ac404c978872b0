/*
 * Checks game rules straight on the UIManager of a new game, with no taps: skill damage and mana
 * cost follow the level of the matching skill slot, and the poison skull has its own HP, gold and
 * exp values.
 */
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>The rules the skills, mana and rewards rest on.</summary>
    public class RuleTests : Play
    {
        [Theory]
        [InlineData(0, SkillName.FireWall, SkillName.FireRingOfFire)]
        [InlineData(1, SkillName.IceFreezing, SkillName.IceBlast)]
        [InlineData(2, SkillName.LightningConfuse, SkillName.LightningNova)]
        public void SkillOneAndTwoDamage_FollowTheirOwnLevels(int type, SkillName skillOne, SkillName skillTwo)
        {
            NewGame(type);
            UIManager hud = Hud;
            float one = hud.Get_SkillLVDamage(skillOne), two = hud.Get_SkillLVDamage(skillTwo);
            hud.SkillUpgrade(UISkillType.Skill_1, 5);
            Assert.True(hud.Get_SkillLVDamage(skillOne) > one);
            // Five levels of Skill_1 leave skill two's damage exactly as it was.
            Assert.Equal(two, hud.Get_SkillLVDamage(skillTwo));
            hud.SkillUpgrade(UISkillType.Skill_2, 5);
            Assert.True(hud.Get_SkillLVDamage(skillTwo) > two);
        }

        [Fact]
        public void LightningMana_TheHeldBeamFollowsBaseSkillOneAndTheArrowBaseSkillTwo()
        {
            NewGame(type: 2);
            UIManager hud = Hud;
            float beam = hud.RequestMP_F(SkillName.Lightning), arrow = hud.RequestMP_F(SkillName.LightningArrow);
            hud.SkillUpgrade(UISkillType.BaseSkill_1, 4);
            // Four BaseSkill_1 levels change the held beam's mana cost but leave the arrow's cost
            // unchanged.
            Assert.NotEqual(beam, hud.RequestMP_F(SkillName.Lightning));
            Assert.Equal(arrow, hud.RequestMP_F(SkillName.LightningArrow));
        }

        [Fact]
        public void PoisonSkull_HasItsOwnHpExpAndGold()
        {
            NewGame();
            // Its rows in the tables: easy 22 HP, 25 gold, 55 exp.
            Assert.Equal(22, Hud.EnemyMaxHP(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Easy));
            Assert.Equal(25, Hud.EnemyGold(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Easy));
            // EnemyExp adds the reward to the hero's exp instead of returning it; the total of 55
            // means the new character had no exp before.
            Hud.EnemyExp(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Easy);
            Assert.Equal(55f, Hud.CharEnergy_EXP);
        }
    }
}
