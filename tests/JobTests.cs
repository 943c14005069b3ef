/*
 * Each test starts a game through Play, which gives it a new PlayerPrefs file and a fixed random
 * seed. The test drives the game with command lines through Play.Do, moves game time on with
 * Engine.Step, Engine.Run or Play.Until, and then checks fields of the scene scripts reached
 * through Scenes. Play.Alone switches off the first boss and sends the walkers far right, so only
 * what a test sets up happens; Play.WalkersAway removes the walkers but keeps the boss. Tests of
 * saving keep PlayerPrefs.Path before quitting and pass it to Play.Game, which loads the same file
 * again. Expected values are often written as the sums the game should compute.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job, played through the example's scenes and commands.
public class JobTests
{
    [Fact]
    public void StoryPagesStayInBoundsAndStartLoadsTheGame()
    {
        Play.Load(0);
        Load_Main story = Scenes.Story;
        // Going back from the first page must keep num at 0.
        Play.Do("back");
        Assert.Equal(0, story.num);
        // After six presses num must sit at Max_Page + 1, with the last story page shown and the
        // next button hidden.
        for (int i = 0; i < 6; i++)
        {
            Play.Do("next");
        }
        Assert.Equal(story.Max_Page + 1, story.num);
        Assert.True(story.Story_List.Last().activeSelf);
        Assert.False(story.Next_Bt.activeSelf);
        // One step back returns num to Max_Page, brings the next button back and leaves exactly
        // one page active.
        Play.Do("back");
        Assert.Equal(story.Max_Page, story.num);
        Assert.True(story.Next_Bt.activeSelf);
        Assert.Single(story.Story_List, page => page.activeSelf);
        // "story" must show Story_Imge, and "start" must load the game scene, leaving a player
        // script in Scenes.Player.
        Play.Do("story");
        Assert.True(story.Story_Imge.activeSelf);
        Play.Do("start");
        Assert.NotNull(Scenes.Player);
    }

    [Fact]
    public void ANewGameStartsWithItsDefaultsShown()
    {
        Main_Player_Sc p = Play.Game();
        // A fresh PlayerPrefs file must give these starting values, and each must already be
        // written into its text, gold with a Gold suffix.
        Assert.Equal((100, 10, 1, 15, 1), (p.Gold, p.Vip, p.Player_Level, p.player_Atk, p.Box));
        Assert.Equal("100Gold", p.Gold_Text.text);
        Assert.Equal("10", p.Vip_Text.text);
        Assert.Equal("1", p.Player_Level_Text.text);
        Assert.Equal("공격력 : 15", p.Atk_Text.text);
        Assert.Equal("1", p.BoxText.text);
    }

    [Fact]
    public void ProgressIsBackAfterQuittingAndLoadingAgain()
    {
        Main_Player_Sc p = Play.Alone();
        // The path is kept before quitting so that the second load reads what quit wrote.
        string prefs = PlayerPrefs.Path;
        p.Gold = 2000;
        p.Vip = 500;
        p.Skill_Point = 1;
        p.Now_Exp = 90;
        Play.Do("buy 1");
        Play.Do("up q");
        Play.Do("vip 3");
        Play.Do("skin buy 1");
        // The first boss, switched off by Alone, is brought back and fought to one kill, which
        // also pays exp.
        Scenes.Bosses[0].gameObject.SetActive(true);
        Play.Until(() => p.Enemy_Kill_num == 1, 60f);
        Engine.Run(1f);
        int gold = p.Gold;
        Play.Do("quit");

        Main_Player_Sc q = Play.Game(prefs);
        // Attack 25 is the starting 15 plus 10 from one weapon purchase. Level 2 follows from the
        // 90 exp set above plus the 23 a first boss kill pays, which is 113, above the 100 that
        // raises the level in the level-up test. Q level 1 comes from the skill point set above.
        Assert.Equal((gold, 2, 25, 1, 1, 1, 1), (q.Gold, q.Player_Level, q.player_Atk, q.Q_Skill_Lv, q.Vip_Item_03_Lv, q.Skin_num, q.Enemy_Kill_num));
        // The weapon is at level 2 with the next cost of 525, as after one purchase in the buying
        // test.
        Assert.Equal((2, 525), (Scenes.Weapons[0].level, Scenes.Weapons[0].is_Now_Gold));
        Assert.True(q.Skin01[0].activeSelf);
        Assert.False(q.Skin_Buy_Bt[0].activeSelf);
        Assert.True(q.Vip_Item_List[2].activeSelf);
    }

    [Fact]
    public void RunningScrollsAndEachWrapBringsABossAndEverySecondOneNewScenery()
    {
        Main_Player_Sc p = Play.Alone();
        p.player_Atk = 100000;
        float start = p.Back_Ground.transform.position.x;
        Engine.Run(1f);
        Assert.True(p.Back_Ground.transform.position.x < start - 5f);
        // Within 6 s a boss must appear, with only one entry of Enemy_List active, and no fade
        // must have fired yet.
        Play.Until(() => p.is_Boss_On == 1, 6f);
        Assert.Single(p.Enemy_List, boss => boss.activeSelf);
        Assert.Empty(p.Fade.GetComponent<Animator>().Fired);
        // The first fade must come within 10 s. After it, the change counter reads 0 and each of
        // the three background layers shows only its entry at index BackGound_Kind.
        Play.Until(() => p.Fade.GetComponent<Animator>().Fired.Count == 1, 10f);
        Assert.Equal(0, p.is_BackGround_Change_Count);
        foreach (var list in new[] { p.Back_Ground_List, p.Back_Back_Ground_List, p.Back_Back_Back_Ground_List })
        {
            Assert.Equal(new[] { p.BackGound_Kind }, list.Select((g, i) => (g, i)).Where(x => x.g.activeSelf).Select(x => x.i));
        }
    }

    [Fact]
    public void ABossIsMetHitKilledPaidAndMetAgain()
    {
        Main_Player_Sc p = Play.Game();
        Boss_Enemy_Sc boss = Scenes.Bosses[0];
        // Only the walkers are removed here, so the first boss is met at the next step.
        Play.WalkersAway();
        Engine.Step();
        Assert.Equal(1, p.is_Boss_On);
        Assert.True(p.Boss_enemy_Hp_Slider.activeSelf);
        Play.Until(() => boss.enemy_Now_Hp < 1000, 1f);
        // The first hit, at the starting attack 15, takes the boss from 1000 to 985 hp.
        Assert.Equal(985, boss.enemy_Now_Hp);
        int gold = p.Gold;
        Play.Until(() => p.Enemy_Kill_num == 1, 60f);
        // The kill pays 315 gold, written as 300 + 15 * 1, and 23 exp, and the next boss's max hp
        // becomes 2000.
        Assert.Equal(gold + 300 + 15 * 1, p.Gold);
        Assert.Equal(23, p.Now_Exp);
        Assert.Equal(2000, p.Enemy_Boss_MaxHp);
        Assert.False(boss.gameObject.activeSelf);

        p.player_Atk = 100000;
        // With attack 100000 the test waits for the second is_Dead trigger, then counts the fixed
        // steps until the boss is switched off, which must be 25.
        Play.Until(() => boss.GetComponent<Animator>().Fired.Count(f => f == "is_Dead") == 2, 600f);
        int steps = 0;
        for (; boss.gameObject.activeSelf; steps++)
        {
            Engine.Step();
        }
        Assert.Equal(25, steps);
        Assert.True(p.Enemy_Kill_num >= 2);
    }

    [Fact]
    public void AWalkerStopsAtThePlayerIsKilledPaysAndComesBackStronger()
    {
        Main_Player_Sc p = Play.Alone();
        p.Cri = -1;
        Enemy_Sc walker = Scenes.Walkers[0];
        // Placed 6 units right, the walker must stop within 3 s, with Enemy_State 1 and x between
        // 0.5 and 1.
        walker.transform.position = new Vector3(6f, 0f, 0f);
        Play.Until(() => walker.Enemy_State == 1, 3f);
        float x = walker.transform.position.x;
        Assert.InRange(x, 0.5f, 1f);
        int gold = p.Gold;
        Play.Until(() => walker.is_Dead, 10f);
        // The walker must not move while it is fought, and its death pays 55 gold (50 + 5 * 1) and
        // 5 exp.
        Assert.Equal(x, walker.transform.position.x);
        Assert.Equal(gold + 50 + 5 * 1, p.Gold);
        Assert.Equal(5, p.Now_Exp);
        // The walker comes back within 2 s at least 50 units further right, with max hp 102 and
        // current hp from 1 to 102, and the player's state returns to 0 within 1 s.
        Play.Until(() => !walker.is_Dead, 2f);
        Assert.True(walker.transform.position.x >= x + 50f);
        Assert.Equal(102, walker.enemy_Max_Hp);
        Assert.InRange(walker.enemy_Now_Hp, 1, 102);
        Play.Until(() => p.Player_State == 0, 1f);
    }

    [Fact]
    public void EnoughExpRaisesTheLevelAndGivesASkillPoint()
    {
        Main_Player_Sc p = Play.Alone();
        // Adding 100 exp to a fresh player gives level 2, one skill point, a next threshold of 200
        // and exp back at 0. After 0.1 s the level text and the first skill icon's point count
        // must follow.
        p.is_Exp_Plus(100);
        Engine.Run(0.1f);
        Assert.Equal((2, 1, 200, 0), (p.Player_Level, p.Skill_Point, p.Max_Exp, p.Now_Exp));
        Assert.Equal("2", p.Player_Level_Text.text);
        Assert.Equal("1", p.Skill_Icon_List[0].GetComponent<SKill_Icon_Sc>().SKill_Point_text.text);
    }

    [Fact]
    public void QRaisedAndCastInAFightHitsWithItsDamageThenWaitsForItsCooldown()
    {
        Main_Player_Sc p = Play.Game();
        Boss_Enemy_Sc boss = Scenes.Bosses[0];
        Play.WalkersAway();
        // The sword is switched off so that the boss's hp drop checked below comes from the skill
        // alone.
        Scenes.Sword.gameObject.SetActive(false);
        p.Cri = -1;
        p.Skill_Point = 1;
        Play.Do("up q");
        Assert.Equal(1, p.Q_Skill_Lv);
        // Raising Q spends the one point, and the cast waits until Q_Skill_Ready is 1.
        Play.Until(() => p.Q_Skill_Ready == 1, 10f);
        int hp = boss.enemy_Now_Hp;
        Play.Do("q");
        // Casting sets both readiness and cooldown to zero at once.
        Assert.Equal((0, 0f), (p.Q_Skill_Ready, p.Q_Skill_Cool));
        Engine.Run(0.3f);
        // After 0.3 s the damage is 15 + 15 / 5 * 1 = 18, because 15 / 5 is 3 in integer
        // arithmetic, and the boss must have lost exactly that.
        Assert.Equal(15 + 15 / 5 * 1, p.Skill_Dmg);
        Assert.Equal(hp - p.Skill_Dmg, boss.enemy_Now_Hp);
        // A second cast while Q is not ready must not fire the is_Q trigger again.
        Play.Do("q");
        Assert.Single(Scenes.Swing.Fired, "is_Q");
    }

    [Fact]
    public void BuyingAWeaponTakesItsCostAndRaisesAttackAndTheNextCost()
    {
        Main_Player_Sc p = Play.Alone();
        p.Gold = 1000;
        Play.Do("buy 1");
        // The first purchase costs 350 (1000 down to 650), raises attack from 15 to 25 and sets
        // the next cost to 525, one and a half times 350, which the weapon's text shows.
        Assert.Equal((650, 25, 525, 2), (p.Gold, p.player_Atk, p.item_01_Cost, p.item_01_Lv));
        Assert.Equal("525Gold", Scenes.Weapons[0].Need_Gold.text);
        // With 524 gold, one short of 525, a purchase must change nothing.
        p.Gold = 524;
        Play.Do("buy 1");
        Assert.Equal((524, 25, 2), (p.Gold, p.player_Atk, Scenes.Weapons[0].level));
    }

    [Fact]
    public void TheFirstVipItemCostsTenGemsAndPaysGoldEveryTwoSeconds()
    {
        Main_Player_Sc p = Play.Alone();
        p.Vip = 15;
        Play.Do("vip 1");
        // The item costs 10 gems (15 down to 5) and shows its entry and a popup.
        Assert.Equal((5, 1), (p.Vip, p.Vip_Item_01_Lv));
        Assert.True(p.Vip_Item_List[0].activeSelf);
        Assert.Equal("하트오브 골드를 구매하였습니다.", Scenes.PopUp.this_PopUP_Text.text);
        int gold = p.Gold;
        Engine.Run(2f);
        // Two seconds later gold has risen by 3. With the 5 gems left, a second purchase changes
        // nothing.
        Assert.Equal(gold + 3, p.Gold);
        Play.Do("vip 1");
        Assert.Equal((5, 1), (p.Vip, p.Vip_Item_01_Lv));
    }

    [Fact]
    public void TheSecondSkinIsWornWhenBoughtAndSpeedsTheGameUntilTakenOff()
    {
        Main_Player_Sc p = Play.Alone();
        p.Vip = 450;
        Play.Do("skin buy 2");
        Engine.Run(0.1f);
        // Skin 2 costs all 450 gems, is worn at once and sets the time scale to 1.2. "skin 0"
        // takes it off and puts the scale back to 1.
        Assert.Equal((0, 1, 2), (p.Vip, p.Skin_02_Buy_Ok, p.Skin_num));
        Assert.True(p.Skin02[0].activeSelf);
        Assert.False(p.Skin_Buy_Bt[1].activeSelf);
        Assert.Equal(1.2f, Time.timeScale, 4);
        Play.Do("skin 0");
        Engine.Run(0.1f);
        Assert.False(p.Skin02[0].activeSelf);
        Assert.Equal(1f, Time.timeScale, 4);
    }

    [Fact]
    public void TwoTimesSpeedShowsTheBuffUntilTheBarRunsOut()
    {
        Main_Player_Sc p = Play.Alone();
        Play.Do("2x");
        // "2x" shows the buff and sets the time scale to 1.8, and 0.1 s takes 0.0003 off the bar.
        Engine.Run(0.1f);
        Assert.True(p.Bff_Img.activeSelf);
        Assert.Equal(1.8f, Time.timeScale, 4);
        Assert.Equal(1f - 0.0003f, p.Db_Speed_Mode_Slider.value, 4);
        // With the bar set near empty, it runs out within 0.2 s. That hides the buff, clears
        // Db_Speed_On and sets both the scale and the bar back to 1.
        p.Db_Speed_Mode_Slider.value = 0.0005f;
        Engine.Run(0.2f);
        Assert.False(p.Bff_Img.activeSelf);
        Assert.Equal((0, 1f, 1f), (p.Db_Speed_On, Time.timeScale, p.Db_Speed_Mode_Slider.value));
    }

    [Fact]
    public void RebirthShowsItsRewardThenResetsTheRunAndPaysIt()
    {
        Main_Player_Sc p = Play.Alone();
        (p.Enemy_Kill_num, p.Player_Level, p.player_Atk, p.Q_Skill_Lv, p.Skill_Point) = (100, 5, 500, 3, 2);
        p.Gold = 1000;
        // A weapon is bought first so that the reset of its level and cost can be seen.
        Play.Do("buy 1");
        // For these values the reward shows 20,000 gold and 10 gems. "rebirth ok" pays it and puts
        // level, attack, Q level, skill points, kills and the weapon (level 1, cost 350) back to
        // their start.
        Play.Do("rebirth");
        Assert.Equal("보상골드 : 20,000Gold", p.Rivive_Gold_Text.text);
        Assert.Equal("보상보석 : 10개", p.Rivive_Vip_Text.text);
        int vip = p.Vip;
        Play.Do("rebirth ok");
        Assert.Equal((20000, vip + 10, 1, 15, 0, 0, 0), (p.Gold, p.Vip, p.Player_Level, p.player_Atk, p.Q_Skill_Lv, p.Skill_Point, p.Enemy_Kill_num));
        Assert.Equal((1, 350), (Scenes.Weapons[0].level, Scenes.Weapons[0].is_Now_Gold));
    }

    [Fact]
    public void ABoxGivesThirtyToNinetyNineGemsAndNoBoxNothing()
    {
        Main_Player_Sc p = Play.Alone();
        // The starting box gives 30 to 99 gems on top of the starting 10. With no box left, a
        // second try changes nothing.
        Play.Do("box");
        Assert.Equal(0, p.Box);
        Assert.InRange(p.Vip, 10 + 30, 10 + 99);
        int vip = p.Vip;
        Play.Do("box");
        Assert.Equal((0, vip), (p.Box, p.Vip));
    }

    [Fact]
    public void TheCouponGivesAHundredGemsOnce()
    {
        Main_Player_Sc p = Play.Alone();
        // The right code adds 100 gems to the starting 10 and stores CooPoon1 as 1 in PlayerPrefs.
        // Using it again, or a shorter code, adds nothing.
        Play.Do("coupon 이게임실화냐");
        Assert.Equal((110, 1), (p.Vip, p.CooPoon1));
        Assert.Equal(1, PlayerPrefs.GetInt("CooPoon1"));
        Play.Do("coupon 이게임실화냐");
        Play.Do("coupon 이게임");
        Assert.Equal(110, p.Vip);
    }

    [Fact]
    public void TheLastBossAt999KillsOpensTheEndingAndOkLetsThePlayerRunAgain()
    {
        Main_Player_Sc p = Play.Alone();
        string prefs = PlayerPrefs.Path;
        p.Enemy_Kill_num = 999;
        // At 999 kills the fourth boss must come up within 6 s, and the game quits 0.3 s into its
        // fight.
        Play.Until(() => Scenes.Bosses[3].gameObject.activeSelf, 6f);
        Engine.Run(0.3f);
        Play.Do("quit");

        // Loaded during its fight, the last boss is back.
        p = Play.Game(prefs);
        Play.WalkersAway();
        Assert.Equal(new[] { false, false, false, true }, Scenes.Bosses.Select(boss => boss.gameObject.activeSelf));
        p.player_Atk = 100000;
        // The kill must open the ending within 2 s, bring the count to 1000 kills and switch off
        // the player's collider.
        Play.Until(() => Scenes.Ending.gameObject.activeSelf, 2f);
        Engine.Run(1f);
        Assert.Equal(1000, p.Enemy_Kill_num);
        Assert.False(p.GetComponent<BoxCollider2D>().enabled);
        int vip = p.Vip;
        // "ok" closes the ending, switches the collider on, sets the player state to 0 and pays
        // 1000 gems with a popup.
        Play.Do("ok");
        Assert.False(Scenes.Ending.gameObject.activeSelf);
        Assert.True(p.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal((0, vip + 1000), (p.Player_State, p.Vip));
        Assert.Equal("보석 1000개를 획득했습니다.", Scenes.PopUp.this_PopUP_Text.text);
    }

    [Fact]
    public void HitsPlayTheirSoundOnlyWhileSoundIsOn()
    {
        Play.Game();
        AudioSource hits = Scenes.Sounds[0].GetComponent<AudioSource>();
        // Hits play the clip named Hit on the first sound source. After "sound off", a hit that
        // lowers the boss's hp must play nothing.
        Play.Until(() => hits.isPlaying, 1f);
        Assert.Equal("Hit", hits.clip.name);
        Play.Do("sound off");
        int hp = Scenes.Bosses[0].enemy_Now_Hp;
        Play.Until(() => Scenes.Bosses[0].enemy_Now_Hp < hp, 1f);
        Assert.False(hits.isPlaying);
        // Turning sound on must not start the source by itself; only a later hit does.
        Play.Do("sound on");
        Assert.False(hits.isPlaying);
        Play.Until(() => hits.isPlaying, 1f);
    }

    [Fact]
    public void APanelButtonOpensAClosedPanelAndClosesAnOpenOne()
    {
        Play.Alone();
        UI_Anim_Sc shop = Scenes.Panels["shop"];
        // Two presses, each followed by 0.5 s, open and then close the shop panel, firing is_Open
        // and then is_Close.
        Play.Do("panel shop");
        Engine.Run(0.5f);
        Assert.Equal(1, shop.this_state);
        Play.Do("panel shop");
        Engine.Run(0.5f);
        Assert.Equal(0, shop.this_state);
        Assert.Equal(new[] { "is_Open", "is_Close" }, shop.GetComponent<Animator>().Fired);
    }

    [Fact]
    public void DamageNumbersAndCoinsFlyOffAndGoBackToTheirPools()
    {
        Main_Player_Sc p = Play.Game();
        Play.WalkersAway();
        p.Cri = -1;
        Boss_Enemy_Sc boss = Scenes.Bosses[0];
        GameObject number = boss.Dmg_List[0];
        // The first pooled damage number must show within 1 s with a value of 13 to 16 against
        // attack 15. It must then hide within 5 s and be shown again within 5 s more.
        Play.Until(() => number.activeSelf, 1f);
        Assert.InRange(int.Parse(number.GetComponent<TextMesh>().text), 13, 16);
        Play.Until(() => !number.activeSelf, 5f);
        Play.Until(() => number.activeSelf, 5f);

        Gold_manager_Sc coins = boss.Gold_Manager.GetComponent<Gold_manager_Sc>();
        // With attack 100000, coins from the boss's gold manager must appear within 1 s and all be
        // switched off again within 10 s.
        p.player_Atk = 100000;
        Play.Until(() => coins.Gold_List.Any(coin => coin.activeSelf), 1f);
        Play.Until(() => coins.Gold_List.All(coin => !coin.activeSelf), 10f);
    }

    [Fact]
    public void QuitWritesThePlayerPrefsFile()
    {
        Play.Game();
        // Quit must mark the engine as quit and write the prefs as lines of key, tab and value,
        // here PlayerGold at 100.
        Play.Do("quit");
        Assert.True(Engine.HasQuit);
        Assert.Contains("PlayerGold\t100", File.ReadAllLines(PlayerPrefs.Path));
    }
}
