/*
 * Pins the game's numeric rules with xUnit facts. Each test gets a player from Play.Alone or
 * Play.Game, sets its fields directly, calls one game method and compares exact results as tuples,
 * so several values are checked in one assertion. Cases that share a rule loop over a table of
 * inputs and expected outputs on the same player. Time is advanced by Engine.Run, Engine.Step and
 * Play.Until rather than by real frames.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, related cases grouped.
public class RuleTests
{
    [Fact]
    public void AWeaponsGainDependsOnItsLevelAndItsCostStepsByHalfItsBase()
    {
        Main_Player_Sc p = Play.Alone();
        State_UP_Sc longSword = Scenes.Weapons[0];
        foreach ((int level, int gain) in new[] { (9, 10), (10, 20), (19, 20), (100, 160), (200, 1000) })
        {
            // Reloading the sword at each level keeps earlier buys from adding up. Whatever the
            // level, one buy leaves the cost at 175.
            longSword.is_item_Load(level, 0, 0);
            int attack = p.player_Atk;
            longSword.is_Buy_Item();
            // The gain is read from the table: level 9 adds 10, levels 10 and 19 add 20, level 100
            // adds 160 and level 200 adds 1000.
            Assert.Equal(attack + gain, p.player_Atk);
            Assert.Equal((level + 1, 175), (longSword.level, longSword.is_Now_Gold));
        }
    }

    [Fact]
    public void SkillDamageFollowsSkillAndLevelAndEachCooldownItsOwnStep()
    {
        Main_Player_Sc p = Play.Alone();
        (p.player_Atk, p.Q_Skill_Lv, p.W_Skill_Lv, p.E_Skill_Lv, p.R_Skill_Lv) = (100, 2, 3, 1, 2);
        int[] damage = new int[5];
        for (int skill = 0; skill < damage.Length; skill++)
        {
            p.is_Skill_SHot(skill);
            damage[skill] = p.Skill_Dmg;
        }
        // Skill index 0 deals nothing. With attack 100, Q at level 2 gives 100 + 40 = 140, W at 3
        // gives 175, E at 1 gives 116 and R at 2 gives 800.
        Assert.Equal(new[] { 0, 100 + 20 * 2, 100 + 25 * 3, 100 + 16 * 1, 400 * 2 }, damage);

        // Past int's range each skill stops at 2,000,000,000 instead of wrapping negative.
        (p.player_Atk, p.Q_Skill_Lv, p.W_Skill_Lv, p.E_Skill_Lv, p.R_Skill_Lv) = (999999999, 6, 5, 7, 1);
        // The loop starts at 1 because skill 0 always yields 0.
        for (int skill = 1; skill < damage.Length; skill++)
        {
            p.is_Skill_SHot(skill);
            Assert.Equal(2000000000, p.Skill_Dmg);
        }

        (p.Q_Skill_Cool, p.W_Skill_Cool, p.E_Skill_Cool, p.R_Skill_Cool) = (0f, 0f, 0f, 0f);
        Engine.Run(0.1f);
        // All four cooldowns start at zero, so after 0.1 simulated seconds each holds its own
        // step. R's is a tenth of Q's.
        Assert.Equal(new[] { 0.014f, 0.012f, 0.018f, 0.0015f }, new[] { p.Q_Skill_Cool, p.W_Skill_Cool, p.E_Skill_Cool, p.R_Skill_Cool });
    }

    [Fact]
    public void OneLevelAtMostPerGainWithRPointsAtLevelsSixAndTwelve()
    {
        Main_Player_Sc p = Play.Alone();
        p.is_Exp_Plus(250);
        // The 250 points pass the first threshold by 150, but that surplus is dropped rather than
        // carried. The player ends at level 2 with no experience and a 200 threshold.
        Assert.Equal((2, 0, 200), (p.Player_Level, p.Now_Exp, p.Max_Exp));
        while (p.Player_Level < 12)
        {
            p.is_Exp_Plus(p.Max_Exp);
            // Integer division gives one R point from level 6 and two at level 12.
            Assert.Equal(p.Player_Level / 6, p.R_Skill_Point);
        }
        // One point per level from 1 to 12; none were spent.
        Assert.Equal(11, p.Skill_Point);
        // Raising skill 3 spends an R point, so it drops from 2 to 1.
        p.is_Skill_UP(3);
        Assert.Equal((1, 1), (p.R_Skill_Lv, p.R_Skill_Point));
    }

    [Fact]
    public void BossHpGrowsFlatThenByAn85thAndPastTheCapIntoExtraBars()
    {
        Main_Player_Sc p = Play.Game();
        Play.WalkersAway();
        Boss_Enemy_Sc boss = Scenes.Bosses[0];
        foreach ((int before, int after, int bars) in new[] { (1000, 2000, 0), (9500, 10623, 0), (85000, 86000, 0), (1999999999, 2000000000, 1) })
        {
            p.Enemy_Boss_MaxHp = before;
            boss.gameObject.SetActive(true);
            boss.enemy_Now_Hp = 0;
            // Play.Until waits up to one simulated second for the killed boss to deactivate.
            Play.Until(() => !boss.gameObject.activeSelf, 1f);
            // Every kill refills current HP to the new maximum. A maximum of 1000 or 85000 grows
            // by exactly 1000, while 9500 becomes 10623. At 1999999999 the value stops at
            // 2,000,000,000 and one extra bar is added.
            Assert.Equal((after, after, bars), (p.Enemy_Boss_MaxHp, p.Enemy_Boss_NowHP, p.Enemy_Boss_MaxHp2));
        }

        // An extra bar takes the kill: it is used up, the HP refills, and nothing is paid.
        boss.gameObject.SetActive(true);
        (boss.enemy_Max_Hp, boss.enemy_Now_Hp, boss.enemy_Max_Hp2) = (5000, 10, 1);
        int gold = p.Gold;
        boss.is_Enemy_Dmg();
        Assert.Equal((5000, 0, gold, 5000), (boss.enemy_Now_Hp, boss.enemy_Max_Hp2, p.Gold, p.Enemy_Boss_NowHP));
        // The bar counter shows the remaining bars after an X, and the HP text shows the refilled
        // 5000.
        Assert.Equal(("X0", "5000"), (p.Boss_enemy_Hp_Slidertext2.text, p.Boss_enemy_Hp_Slidertext1.text));
    }

    [Fact]
    public void TheRebirthRewardAddsAMillionPerRebirthAndOneMoreFrom400Kills()
    {
        Main_Player_Sc p = Play.Alone();
        (p.Enemy_Kill_num, p.Player_Level, p.Rivive_Num) = (399, 2, 1);
        p.is_Rivive_Show();
        // With 399 kills and one rebirth, the reward is 399 × 80 + 1,000,000 = 1,031,920 gold plus
        // 39 gems.
        Assert.Equal((399 * 80 + 1000000, 39), (p.Rivive_Gold, p.Rivive_Vip));
        p.is_Rivive();
        // At 399 kills the rebirth is refused, so the count stays at 1.
        Assert.Equal(1, p.Rivive_Num);

        (p.Enemy_Kill_num, p.Player_Level) = (400, 2);
        p.is_Rivive_Show();
        // At 400 kills the reward gains a second million: 400 × 80 + 2,000,000, shown with
        // thousands separators.
        Assert.Equal("보상골드 : 2,032,000Gold", p.Rivive_Gold_Text.text);
        p.is_Rivive();
        Assert.Equal((2, 2032000), (p.Rivive_Num, p.Gold));
    }

    [Fact]
    public void EachVipItemStopsAtItsCapWithTheMaxLevelPopUp()
    {
        Main_Player_Sc p = Play.Alone();
        Vip_Item_Sc shop = p.Vip_Item_Buy_Bt.GetComponent<Vip_Item_Sc>();
        int[] caps = { 10, 5, 99, 10, 99 };
        int[] costs = { 10, 250, 340, 370, 340 };
        System.Collections.Generic.List<string> popUps = Scenes.PopUp.GetComponent<Animator>().Fired;
        for (int item = 1; item <= 5; item++)
        {
            // The concatenation yields the field names Vip_Item_01_Lv to Vip_Item_05_Lv.
            FieldInfo level = typeof(Main_Player_Sc).GetField("Vip_Item_0" + item + "_Lv");
            level.SetValue(p, caps[item - 1] - 1);
            p.Vip = 1000;
            int shown = popUps.Count;
            shop.is_ItemBuy(item);
            // The buy that reaches the cap charges the item's cost and raises the pop-up count by
            // two. The max-level message follows.
            Assert.Equal((caps[item - 1], 1000 - costs[item - 1], shown + 2), ((int)level.GetValue(p), p.Vip, popUps.Count));
            Assert.Equal("최대레벨입니다.", Scenes.PopUp.this_PopUP_Text.text);
            shop.is_ItemBuy(item);
            // A buy at the cap charges nothing and changes no level; only one more pop-up fires.
            Assert.Equal((caps[item - 1], 1000 - costs[item - 1], shown + 3), ((int)level.GetValue(p), p.Vip, popUps.Count));
        }
    }

    [Fact]
    public void AWalkerPaysGoldAndExpByItsType()
    {
        Main_Player_Sc p = Play.Alone();
        p.Player_Level = 10;
        Engine.Step();
        // Zip pairs each walker with its expected gold and experience at player level 10. Any
        // walker beyond the three rows is not checked.
        foreach ((Enemy_Sc walker, int gold, int exp) in Scenes.Walkers.Zip(new[] { (50 + 50, 5), (70 + 50, 7), (100 + 70, 12) }, (w, pay) => (w, pay.Item1, pay.Item2)))
        {
            (p.Gold, p.Now_Exp, walker.enemy_Now_Hp) = (0, 0, 1);
            walker.is_Enemy_Dmg();
            Assert.Equal((gold, exp), (p.Gold, p.Now_Exp));
        }
    }

    [Fact]
    public void SkinsCost150And450Gems()
    {
        Main_Player_Sc p = Play.Alone();
        p.Vip = 149;
        p.is_Skin_Buyy(0);
        Assert.Equal((149, 0), (p.Vip, p.Skin_01_Buy_Ok));
        p.Vip = 150;
        p.is_Skin_Buyy(0);
        // The first skin costs exactly 150 gems; buying it sets the skin number to 1 and grants a
        // gold bonus of 10.
        Assert.Equal((0, 1, 1, 10), (p.Vip, p.Skin_01_Buy_Ok, p.Skin_num, p.Skin_Gold_Bonus));
        p.Vip = 449;
        p.is_Skin_Buyy(1);
        // At 449 gems the second skin is refused and the current skin stays 1.
        Assert.Equal((449, 0, 1), (p.Vip, p.Skin_02_Buy_Ok, p.Skin_num));
    }

    [Fact]
    public void ACriticalRollDoublesAWalkersHitButOnlyTheBossesShownNumberAndASkillLandsAfterEither()
    {
        Main_Player_Sc p = Play.Game();
        Play.WalkersAway();
        Scenes.Sword.gameObject.SetActive(false);
        p.Skill_Dmg = 40;
        Engine.Step();
        Enemy_Sc walker = Scenes.Walkers[0];
        Boss_Enemy_Sc boss = Scenes.Bosses[0];
        foreach ((int cri, int walkerLoss, bool critShown) in new[] { (100, 30, true), (-1, 15, false) })
        {
            // A Cri of 100 makes every roll a critical, and -1 makes none critical.
            p.Cri = cri;
            walker.enemy_Now_Hp = boss.enemy_Now_Hp = 500;
            walker.is_Enemy_Dmg();
            boss.is_Enemy_Dmg();
            // A critical doubles the walker's loss from 15 to 30. The boss always loses 15; only
            // its shown number changes.
            Assert.Equal((500 - walkerLoss, 500 - 15), (walker.enemy_Now_Hp, boss.enemy_Now_Hp));
            Assert.Equal(critShown, boss.Cri_Dmg_List.Any(text => text.activeSelf));
            Assert.Equal(!critShown, boss.Dmg_List.Any(text => text.activeSelf));
            walker.OnTriggerEnter2D(Scenes.Skill);
            boss.OnTriggerEnter2D(Scenes.Skill);
            // The skill hit subtracts the set Skill_Dmg of 40 from each, after either kind of hit.
            Assert.Equal((500 - walkerLoss - 40, 500 - 15 - 40), (walker.enemy_Now_Hp, boss.enemy_Now_Hp));
            // The second round expects no critical text still active, so these three seconds must
            // clear the first round's texts.
            Engine.Run(3f);
        }
    }
}
