using System.Linq;
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>The rules the skill, mana, reward and gateway jobs rest on, where plain slips were mended.</summary>
    public class SlipTests : Play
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
            Assert.NotEqual(beam, hud.RequestMP_F(SkillName.Lightning));
            Assert.Equal(arrow, hud.RequestMP_F(SkillName.LightningArrow));
        }

        [Fact]
        public void PoisonSkull_HasItsOwnHpExpAndGold()
        {
            NewGame();
            Assert.True(Hud.EnemyMaxHP(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Easy) > 1);
            Assert.True(Hud.EnemyGold(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Easy) > 1);
            Hud.EnemyExp(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Easy);
            Assert.True(Hud.CharEnergy_EXP > 1);
        }

        [Fact]
        public void GateWayList_GivesEveryButtonOfSeveralColumnsItsPlace()
        {
            var list = Build(() =>
            {
                var g = new GameObject("GateWayList").AddComponent<GateWayList>();
                g.i_gatewaySizeX = 2; g.i_gatewaySizeY = 2;
                GameObject item = new GameObject("GateWayItem");
                var floor = new GameObject("Floor");
                floor.transform.SetParent(item.transform);
                item.AddComponent<GateWayItem>().UILabel_floor = floor.AddComponent<UILabel>();
                g.Trans_items = Engine.MakePrefab(item).transform;
                return g;
            });
            Assert.All(list.CS_items, i => Assert.NotEqual(Vector3.zero, i.transform.localPosition));
        }
    }
}
