using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    static float Gauge { get { return StageManager.InsStageManager.StgGauge.value; } }

    [Fact]
    public void ATapHitsTheWalkerUnderItForTheDamagePerClick()
    {
        NewGame();
        People walker = AWalker();
        long touches = InsAchievement.AchievementIns.aAchieveList[1].cCurrentAchievement;
        Tap(walker.gameObject);
        // A new game hits for 10 per tap.
        Assert.Equal(walker.CurrentMaxHealth - 10, walker.CurrentHealth);
        Assert.Contains(Host.Walkers(), w => w == walker.gameObject);
        // The damage text shows the hit as a negative number.
        Assert.Contains(Engine.SceneObjects(), o => o.name == "DamagedText1110(Clone)" && o.transform.GetChild(0).GetComponent<TextMeshPro>().text == "-10");
        Assert.True(InsAchievement.AchievementIns.aAchieveList[1].cCurrentAchievement > touches);

        // With a panel open, taps do not reach the street, so health stays the same.
        Do("click ButtonManager setScrollView MemberTab");
        walker = AWalker();
        long health = walker.CurrentHealth;
        Tap(walker.gameObject);
        Assert.Equal(health, walker.CurrentHealth);
    }

    [Fact]
    public void AKillPaysTheRewardFillsTheGaugeAndReturnsTheWalkerToThePool()
    {
        NewGame();
        People walker = AWalker();
        long gold = InsCommon.Ins.gGold;
        float gauge = Gauge;
        long kills = InsAchievement.AchievementIns.aAchieveList[7].cCurrentAchievement;
        // 20 health at 10 per tap means the second tap kills.
        Assert.Equal(20, walker.CurrentMaxHealth);
        Tap(walker.gameObject);
        Tap(walker.gameObject);
        Assert.True(walker.isDiePeople());
        Assert.True(InsCommon.Ins.gGold >= gold + 5);
        Assert.True(Gauge >= gauge + 1);
        Assert.True(InsAchievement.AchievementIns.aAchieveList[7].cCurrentAchievement >= kills + 1);
        Assert.True(InsCommon.Ins.aTotalKillWalker >= 1);
        // A dead walker is back in the pool within 1.1 seconds.
        Do("wait 1.1");
        Assert.True(Pooled(walker.gameObject));
    }
}

public class SpawnTests : GameTest
{
    static People Spawn(string code)
    {
        // setWalkerType comes before initWalker, so the walker starts with the health and movement
        // of that code's kind.
        People walker = PoolingSystem.Instance.InstantiateAPS(code).GetComponent<People>();
        walker.setWalkerType(code);
        walker.initWalker();
        return walker;
    }

    [Fact]
    public void ADaySpawnsItsOwnWalkersAndEachMovesByItsPattern()
    {
        StartOnDay(19);
        Do("wait 2");
        Assert.NotEmpty(Host.Walkers());
        // Day 19 spawns only the kinds AB to AF; a walker's name starts with its two-letter code.
        Assert.All(Host.Walkers(), w => Assert.Contains(w.name.Substring(0, 2), new[] { "AB", "AC", "AD", "AE", "AF" }));

        People turner = Spawn("AB"), runner = Spawn("AC"), cloaker = Spawn("AD"), flipper = Spawn("AE"), zigzag = Spawn("AF");
        Assert.Equal(22 + 54, turner.CurrentMaxHealth);
        float speed = runner.GetComponent<Rigidbody2D>().velocity.x;
        Assert.True(turner.GetComponent<Rigidbody2D>().velocity.x < 0 && speed < 0);
        // One hit that does not kill: AB turns to the right, and AC speeds up 2.5 times.
        turner.hitWalker(1, false);
        runner.hitWalker(1, false);
        Assert.True(turner.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.Equal(speed * 2.5f, runner.GetComponent<Rigidbody2D>().velocity.x, 3);
        bool hidden = false, flipped = false, up = false, down = false;
        // 300 steps of 0.02 s make 6 seconds; each flag stays set once its pattern has shown.
        for (int i = 0; i < 300; i++)
        {
            Engine.Step(0.02f);
            hidden |= !cloaker.GetComponent<SpriteRenderer>().enabled;
            flipped |= flipper.GetComponent<Rigidbody2D>().velocity.x > 0;
            up |= zigzag.GetComponent<Rigidbody2D>().velocity.y > 0;
            down |= zigzag.GetComponent<Rigidbody2D>().velocity.y < 0;
        }
        Assert.True(hidden && flipped && up && down);

        // A flip taken during a stun still holds when the stun ends: the walker moves right and
        // its sprite is not mirrored.
        People stunned = Spawn("AE");
        stunned.setSkilledSpeed(0.5f);
        stunned.setStun();
        stunned.setFlip();
        stunned.setUnSkilledStun();
        Assert.True(stunned.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.False(stunned.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void WalkersComeByTheirRates()
    {
        StartOnDay(13);
        // 7000 draws with the fixed seed. AD comes near 1000 (1 in 7) and AA near 2000 (2 in 7),
        // within ±200.
        var counts = Enumerable.Range(0, 7000).Select(i => SpawnManager.InsSpawnManager.selectWalkerType()).GroupBy(k => k).ToDictionary(g => g.Key, g => g.Count());
        Assert.Equal(new[] { "AA", "AB", "AC", "AD" }, counts.Keys.OrderBy(k => k));
        Assert.InRange(counts["AD"], 800, 1200);
        Assert.InRange(counts["AA"], 1800, 2200);

        DataManager.InsDataManager.setStageData("0");
        SpawnManager.InsSpawnManager.updateData();
    }

    [Fact]
    public void ADeadOrCloakedWalkerIgnoresHits()
    {
        StartOnDay(13);
        People dead = Spawn("AA");
        // A second hit on a dead walker leaves its health at 0, not below.
        dead.hitWalker(dead.CurrentMaxHealth, false);
        dead.hitWalker(5, false);
        Assert.Equal(0, dead.CurrentHealth);

        People cloaker = Spawn("AD");
        while (cloaker.GetComponent<SpriteRenderer>().enabled) Engine.Step(0.02f);
        cloaker.hitWalker(5, false);
        Assert.Equal(cloaker.CurrentMaxHealth, cloaker.CurrentHealth);
    }

    [Fact]
    public void TapsHitCriticallyOnlyWithTheCriticalItem()
    {
        StartOnDay(13);
        People target = Spawn("AA");
        target.setWalkerType("Boss10");
        // resetHealthBar follows setWalkerType, so health matches the new type.
        target.resetHealthBar();
        System.Collections.Generic.HashSet<long> hits = new System.Collections.Generic.HashSet<long>();
        void TapMany()
        {
            hits.Clear();
            for (int i = 0; i < 40; i++)
            {
                // Before each tap the target is put back at a fixed spot and stopped, so every tap
                // lands on it.
                target.transform.position = new Vector3(-25, -6, 10);
                target.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                long before = target.CurrentHealth;
                Tap(target.gameObject);
                hits.Add(before - target.CurrentHealth);
            }
        }
        TapMany();
        Assert.Equal(new long[] { 10 }, hits);

        // upgradeItem spends medals, so medals are set first.
        InsCommon.Ins.gGP = 100;
        InsItem.ItemIns.upgradeItem(InsItem.ItemIns.iItemList[0]);
        TapMany();
        // With item 0, some of the 40 taps hit for 15 (1.5 × 10) and the rest for 10.
        Assert.Equal(new long[] { 10, 15 }, hits.OrderBy(h => h));
    }
}

public class DayTests : GameTest
{
    static float Gauge { get { return StageManager.InsStageManager.StgGauge.value; } }

    static bool Shown(string prefab, string text)
    {
        return Engine.SceneObjects().Any(o => o.activeSelf && o.name == prefab + "(Clone)" && o.transform.GetChild(0).GetComponent<TextMeshPro>().text == text);
    }

    [Fact]
    public void AnEscapingWalkerCostsTheGaugeAndLeaves()
    {
        NewGame();
        StageManager.InsStageManager.increaseGauge(5);
        GameObject first = Host.Walkers().OrderBy(w => w.transform.position.x).First();
        while (first.transform.position.x > -29.4f) Engine.Step(0.02f);
        Do("wait 0.1");
        // The gauge was 5. An escape through the left lowers it and shows -1 on the left.
        Assert.True(Gauge < 5);
        Assert.True(Shown("UnTabomRewardLeft", "-1"));
        Do("wait 0.5");
        Assert.True(Pooled(first));
    }

    [Fact]
    public void AWalkerTurnedByATapLeavesOnTheRightAndCostsTheGauge()
    {
        StartOnDay(4);
        StageManager.InsStageManager.increaseGauge(5);
        while (!Host.Walkers().Any(w => w.name == "AB(Clone)")) Engine.Step(0.02f);
        GameObject turner = Host.Walkers().First(w => w.name == "AB(Clone)");
        Do("wait 0.5");
        Tap(turner);
        Assert.True(turner.GetComponent<Rigidbody2D>().velocity.x > 0);
        // Every walker moving right now leaves on the right and takes 1 each, so the gauge falls
        // by this count.
        int turned = Host.Walkers().Count(w => w.GetComponent<Rigidbody2D>().velocity.x > 0);
        Do("wait 1");
        Assert.Equal(5 - turned, Gauge);
        Assert.True(Shown("UnTabomRewardRight", "-1"));
        Do("wait 0.5");
        Assert.True(Pooled(turner));
    }

    [Fact]
    public void AFullGaugeClearsTheDayPaysMedalsAndClearsTheStreet()
    {
        NewGame();
        long gold = InsCommon.Ins.gGold;
        StageManager.InsStageManager.increaseGauge(10);
        Do("wait 0.2");
        Assert.True(Host.Walkers().Count > 0);
        Do("wait 1.5");
        Assert.Empty(Host.Walkers());
        Assert.True(InsCommon.Ins.gGold > gold);
        // Clearing Day 1 on a new game pays 3 medals.
        Assert.Equal(3, InsCommon.Ins.gGP);
        Assert.Equal(2, InsCommon.Ins.aCurrentStageNum);
        Assert.True(Host.Find("ClearBoard") != null);
        Assert.Equal("1일차 행사 클리어", ClearScoreBoardManager.InsClearBoard.TitleText.text);
        // StageEndBox does not show on a plain Day.
        Assert.False(Host.Find("StageEndBox") != null);
        Do("wait 11");
        Assert.Null(Host.Find("ClearBoard"));
        Assert.Equal("2Day", StageManager.InsStageManager.BigStageNumberText.text);
    }

    [Fact]
    public void AnEscapedBossFailsTheDayAndTheRechallengeGoesBackWithoutMedals()
    {
        StartOnDay(10);
        Do("wait 3");
        // Day 10 spawns only Boss01; when it escapes, the game drops back to Day 9 and offers the
        // rechallenge.
        Assert.Equal(new[] { "Boss01(Clone)" }, Host.Walkers().Select(w => w.name));
        Do("wait 18");
        Assert.Equal(9, InsCommon.Ins.aCurrentStageNum);
        Assert.NotNull(Host.Find("ReChallengeButton"));

        Do("click StageManager reChallengeStage", "wait 2");
        Assert.Equal(10, InsCommon.Ins.aCurrentStageNum);
        // The rechallenge returns to Day 10 without paying medals.
        Assert.Equal(0, InsCommon.Ins.gGP);
        Assert.Null(Host.Find("ReChallengeButton"));
    }

    [Fact]
    public void AKilledBossClearsTheDay()
    {
        StartOnDay(10);
        Do("wait 3");
        People boss = Host.Walkers().Single().GetComponent<People>();
        boss.hitWalker(boss.CurrentMaxHealth, false);
        Do("wait 2");
        Assert.Equal(11, InsCommon.Ins.aCurrentStageNum);
        // Achievement 8 counts the boss kill.
        Assert.Equal(1, InsAchievement.AchievementIns.aAchieveList[8].cCurrentAchievement);
    }

    [Fact]
    public void AfterDayThreeHundredComesTheFreeDayAndTheFinalStory()
    {
        ClearDay(300, 2);
        Assert.Equal(301, InsCommon.Ins.aCurrentStageNum);
        Assert.Equal("Free Day", StageManager.InsStageManager.BigStageNumberText.text);
        Assert.NotNull(Host.Find("StoryDetailBox(Clone)"));
        // The final story pauses play.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheGaugeStaysBetweenZeroAndTheDaysGoal()
    {
        NewGame();
        StageManager.InsStageManager.increaseGauge(3);
        StageManager.InsStageManager.decreaseGauge(5);
        // The gauge is clamped: 3 - 5 gives 0, and 25 gives the Day's goal of 10.
        Assert.Equal(0, Gauge);
        StageManager.InsStageManager.increaseGauge(25);
        Assert.Equal(10, Gauge);
    }
}

public class PasserbyTests : GameTest
{
    [Fact]
    public void ADrunkAppearsEveryTenSecondsTapsTakeOneHealthAndItsKillPays()
    {
        NewGame();
        Do("wait 8.5");
        GameObject drunk = Host.Find("DrunkenPeople(Clone)");
        Assert.NotNull(drunk);
        long gold = InsCommon.Ins.gGold;
        // A tap takes one health; up to five taps are made before the kill is checked.
        for (int i = 0; i < 5 && !drunk.GetComponent<DrunkenPeople>().isDiePeople(); i++) Tap(drunk);
        Assert.True(drunk.GetComponent<DrunkenPeople>().isDiePeople());
        Assert.True(InsCommon.Ins.gGold > gold);

        Do("wait 1.5");
        // Pattern 3 is set on the pooled drunk before one is taken from the pool again; that drunk
        // then hides within 2 seconds.
        drunk.GetComponent<DrunkenPeople>().WalkerPattern = 3;
        drunk = PoolingSystem.Instance.InstantiateAPS("DrunkenPeople");
        bool hidden = false;
        for (int i = 0; i < 100; i++, Engine.Step(0.02f)) hidden |= !drunk.GetComponent<SpriteRenderer>().enabled;
        Assert.True(hidden);
    }

    [Fact]
    public void TheDaysEndClearsADrunkThatNoLongerTakesHits()
    {
        NewGame();
        Do("wait 8.5");
        DrunkenPeople drunk = Host.Find("DrunkenPeople(Clone)").GetComponent<DrunkenPeople>();
        StageManager.InsStageManager.increaseGauge(10);
        Do("wait 0.3");
        // Filling the gauge ends the Day and kills the drunk; hits after that pay nothing.
        Assert.True(drunk.isDiePeople());
        long gold = InsCommon.Ins.gGold;
        for (int i = 0; i < 5; i++) drunk.hitWalker();
        Assert.Equal(gold, InsCommon.Ins.gGold);
    }

    [Fact]
    public void AnEscapingDrunkCostsFortyPercentOfTheGoal()
    {
        NewGame();
        Do("wait 8.5");
        GameObject drunk = Host.Find("DrunkenPeople(Clone)");
        Do("wait 5");
        // An escaping drunk costs 40% of the goal of 10, shown as -4.
        Assert.Contains(Engine.SceneObjects(), o => o.name == "UnTabomRewardRight(Clone)" && o.transform.GetChild(0).GetComponent<TextMeshPro>().text == "-4");
        Do("wait 1");
        Assert.False(drunk.activeSelf);
    }

    [Fact]
    public void TheBonusWalkerPaysOnATapAndOnlyLeavesWhenMissed()
    {
        NewGame();
        GameObject bonus = PoolingSystem.Instance.InstantiateAPS("Special99");
        long gold = InsCommon.Ins.gGold;
        Tap(bonus);
        Assert.False(bonus.activeSelf);
        Assert.True(InsCommon.Ins.gGold >= gold + 100);
        Assert.Equal(1, InsAchievement.AchievementIns.aAchieveList[9].cCurrentAchievement);

        bonus = PoolingSystem.Instance.InstantiateAPS("Special99");
        // A missed bonus walker leaves within 2.5 seconds and its achievement does not count up.
        Do("wait 2.5");
        Assert.False(bonus.activeSelf);
        Assert.Equal(1, InsAchievement.AchievementIns.aAchieveList[9].cCurrentAchievement);
    }

    [Fact]
    public void AutoAttackPointsAtMostTwoNewWalkersAndKillsThem()
    {
        NewGame();
        Do("click SkillButton3 startJewelSkillIndexOf 3");
        for (int i = 0; i < 100; i++)
        {
            Engine.Step(0.02f);
            // No more than two pointers are attached to walkers at any step.
            Assert.InRange(Engine.SceneObjects().Count(o => o.name == "AutoAttackPointer(Clone)" && o.transform.parent != null), 0, 2);
        }
        Assert.True(InsCommon.Ins.aTotalKillWalker > 0);
        Assert.Contains(Engine.SceneObjects(), o => o.name == "AutoAttackPointer(Clone)");

        var seen = Engine.SceneObjects().Where(o => o.name == "AutoAttackPointer(Clone)").ToList();
        AutoAttackManager auto;
        while ((auto = Engine.SceneObjects().Where(o => o.name == "AutoAttackPointer(Clone)" && !seen.Contains(o)).Select(o => o.GetComponent<AutoAttackManager>()).FirstOrDefault()) == null) Engine.Step(0.02f);
        People walker = auto.transform.parent.GetComponent<People>();
        // Large health lets the hits be measured without a kill.
        walker.CurrentHealth = 1000000;
        long Hits()
        {
            long health = walker.CurrentHealth;
            Do("wait 0.2");
            return health - walker.CurrentHealth;
        }
        auto.updateAutoAttack();
        Assert.True(Hits() > 0);
        // tmpButtonclick switches the attacks off, and the second call switches them on again.
        auto.tmpButtonclick();
        Assert.Equal(0, Hits());
        auto.tmpButtonclick();
        Assert.True(Hits() > 0);
    }
}
