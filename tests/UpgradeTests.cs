/*
 * Covers spending gold and medals on click damage with its ten and hundred buttons, items, members
 * and their skills, hero and jewel skills, income rows and walker abilities. Each test sets state
 * through cheat buttons or the singletons, clicks through Do, and reads levels, costs and
 * currencies back from the same singletons and from UI text. Host.Do replies "is not interactable"
 * or "is locked" when a button refuses, so refusals are asserted directly. Member-skill tests
 * begin with StartOnDay(1, 4), and income tests first clear day 3 so a second walker kind is
 * known.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests : GameTest
{
    [Fact]
    public void DamagePerClickUpgradesForGoldAndLevelFourHundredBringsAMember()
    {
        NewGame();
        Do("click ButtonManager setScrollView MemberTab");
        // With no gold the button refuses, and calling upgradeDPC directly still leaves damage at
        // 10, so the method checks gold itself too.
        Assert.Equal("Hero is not interactable", Host.Do("click Hero upgradeDPC"));
        HeroContentManager.InsHeroContent.upgradeDPC();
        Assert.Equal(10, InsCommon.Ins.dDamagePerClick);
        // From 500000000 gold, level 2 costs 10 and raises damage from 10 to 11; the next cost is
        // 15.
        Do("click ButtonManager tmpShowMeTheMoney", "wait 1", "click Hero upgradeDPC");
        Assert.Equal(500000000 - 10, InsCommon.Ins.gGold);
        Assert.Equal(11, InsCommon.Ins.dDamagePerClick);
        Assert.Equal(2, InsCommon.Ins.lLv);
        Assert.Equal(15, InsCommon.Ins.cCost);
        Assert.Equal("LV. 2", Get<HeroContentManager>("Hero").LV.text);
        Assert.Equal("11", Get<HeroContentManager>("Hero").Stat.text);

        // One ten-upgrade takes level 2 to 12 and three hundreds reach 312 without member 0; the
        // fourth reaches 412, past 400, enabling member skill 0, moving the next index to 1,
        // counting achievement 2 and opening a story.
        Do("click Hero enableTenHundButton", "click MultipleTenButton upgradeTenDPC");
        Assert.Equal(12, InsCommon.Ins.lLv);
        Do("click MultipleHundButton upgradeHundDPC", "click MultipleHundButton upgradeHundDPC", "click MultipleHundButton upgradeHundDPC");
        Assert.False(InsMemberSkill.MemberSkill.getIsSkillEnable(0));
        Do("click MultipleHundButton upgradeHundDPC");
        Assert.Equal(412, InsCommon.Ins.lLv);
        Assert.True(InsMemberSkill.MemberSkill.getIsSkillEnable(0));
        Assert.Equal(1, InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex);
        Assert.Equal(1, InsAchievement.AchievementIns.aAchieveList[2].cCurrentAchievement);
        Assert.NotNull(Host.Find("StoryDetailBox(Clone)"));
        Assert.True(MemberSkillManager.InsMemberSkillButton.MemberSkillButtonList[0].interactable);

        // 88 single upgrades take 412 to 500; from there a ten-upgrade must remove exactly
        // calculateTotalCostForDPCUpgrade(10), read beforehand.
        for (int i = 0; i < 88; i++) Do("click Hero upgradeDPC");
        Assert.Equal(500, InsCommon.Ins.lLv);
        long ten = InsCommon.Ins.calculateTotalCostForDPCUpgrade(10), gold = InsCommon.Ins.gGold;
        Do("click Hero enableTenHundButton", "click MultipleTenButton upgradeTenDPC");
        Assert.Equal(ten, gold - InsCommon.Ins.gGold);
    }

    [Fact]
    public void ItemsAreBoughtWithMedalsAndChangePlay()
    {
        NewGame();
        Do("click ButtonManager tmpShowMeTheGP", "click ButtonManager setScrollView ItemTab");
        CommonItem damage = InsItem.ItemIns.iItemList[10], medals = InsItem.ItemIns.iItemList[12];
        // After the medal cheat, item 10's first upgrade leaves 17 GP; the second costs 4, to 13,
        // for level 2 and stat 0.2; item 12 costs 5, leaving 8.
        Do("click ItemContent(Clone)#10 upgradeItem");
        Assert.True(damage.iIsItemEnable);
        Assert.Equal(17, InsCommon.Ins.gGP);
        Do("click ItemContent(Clone)#10 upgradeItem");
        Assert.Equal(0.2f, damage.iItemStat, 3);
        Assert.Equal(2, damage.iItemLV);
        Assert.Equal(13, InsCommon.Ins.gGP);
        Do("click ItemContent(Clone)#12 upgradeItem", "click ButtonManager slipScrollView");
        Assert.Equal(8, InsCommon.Ins.gGP);

        People walker = AWalker();
        Tap(walker.gameObject);
        // A tap deals 12 with base damage 10 and item 10 at stat 0.2, matching 10 × 1.2.
        Assert.Equal(walker.CurrentMaxHealth - 12, walker.CurrentHealth);
        StageManager.InsStageManager.increaseGauge(10);
        Do("wait 2");
        // Finishing the day raises GP from 8 to 12.
        Assert.Equal(8 + 3 + 1, InsCommon.Ins.gGP);

        // Item 13 is bought, saved and the game started again; 7 s later the loaded gauge has a
        // maximum of 11.
        InsItem.ItemIns.upgradeItem(InsItem.ItemIns.iItemList[13]);
        SaveAndLoadData.InsSaveLoad.saveAll();
        Host.Start();
        Do("wait 7");
        Assert.Equal(11, StageManager.InsStageManager.StgGauge.maxValue);
        Assert.Equal("0/11", StageManager.InsStageManager.GaugeHPText.text);
    }

    [Fact]
    public void AnItemIsNotBoughtWithoutMedalsOrPastItsMaxLevel()
    {
        NewGame();
        CommonItem item = InsItem.ItemIns.iItemList[0];
        // With no GP the first upgrade does nothing; with 100000 GP twelve attempts reach the
        // maximum level, one more spends nothing, and the tab button refuses as well.
        InsItem.ItemIns.upgradeItem(item);
        Assert.Equal(0, item.iItemLV);
        InsCommon.Ins.gGP = 100000;
        for (int i = 0; i < 12; i++) InsItem.ItemIns.upgradeItem(item);
        Assert.Equal(item.iItemMaxLV, item.iItemLV);
        long gp = InsCommon.Ins.gGP;
        InsItem.ItemIns.upgradeItem(item);
        Assert.Equal(gp, InsCommon.Ins.gGP);
        Do("click ButtonManager setScrollView ItemTab");
        Assert.Equal("ItemContent(Clone) is not interactable", Host.Do("click ItemContent(Clone) upgradeItem"));
    }

    [Fact]
    public void AnUnlockedMemberUpgradesWithGold()
    {
        NewGame();
        Do("click ButtonManager tmpShowMeTheMoney", "click ButtonManager setScrollView MemberTab");
        // Member 0 is locked at hero level 1; four hundred-upgrades take the hero to 401, past
        // 400, before the member row is used.
        Assert.Equal("MemberContent(Clone)#0 is locked", Host.Do("click MemberContent(Clone)#0 clickButton"));
        Do("click Hero enableTenHundButton", "click MultipleHundButton upgradeHundDPC", "click MultipleHundButton upgradeHundDPC", "click MultipleHundButton upgradeHundDPC", "click MultipleHundButton upgradeHundDPC", "wait 2.1");
        CommonMemberSkill member = InsMemberSkill.MemberSkill.aGetSkillList[0];
        long gold = InsCommon.Ins.gGold;
        // The first member upgrade costs 1000 gold and reaches level 2 with a skill duration of
        // 5.1 s.
        Do("click MemberContent(Clone)#0 clickButton");
        Assert.Equal(gold - 1000, InsCommon.Ins.gGold);
        Assert.Equal(2, member.aLV);
        Assert.Equal(5.1f, member.aContinuousTimeForSkill, 3);
        // ten or a hundred at once cost what as many single upgrades would, and leave the next one as dear
        void Many(string click, int times)
        {
            // The expected total is rebuilt step by step: each single upgrade pays the current
            // price, then the price grows by aAdditionalRateOfCost and is truncated to long. A
            // price of 1000 at rate 0.1 gives 1000 + 1100 + 1210 = 3310 for three. Both the gold
            // paid and the next price must lie within 1% of this, absorbing rounding between the
            // two ways of computing it.
            long paid = 0, cost = member.aCostForUpgrade, before = InsCommon.Ins.gGold;
            for (int i = 0; i < times; i++, cost = (long)(cost * (1.0f + member.aAdditionalRateOfCost))) paid += cost;
            Do(click);
            Assert.InRange(before - InsCommon.Ins.gGold, paid * 99 / 100, paid * 101 / 100);
            Assert.InRange(member.aCostForUpgrade, cost * 99 / 100, cost * 101 / 100);
        }
        Do("click MemberContent(Clone)#0 enableTenHundButton");
        Many("click MultipleTenButton clickMultiTen", 10);
        Many("click MultipleHundButton clickMultiHund", 100);
        // 2 + 10 + 100 gives level 112, and member 1 stays locked.
        Assert.Equal(112, member.aLV);
        Assert.Equal("MemberContent(Clone)#1 is locked", Host.Do("click MemberContent(Clone)#1 clickButton"));
    }
}

public class SkillTests : GameTest
{
    /// <summary>
    /// Reads a member skill button from the shared list, used to check interactable across
    /// cooldowns.
    /// </summary>
    static Button SkillButton(int i)
    {
        return MemberSkillManager.InsMemberSkillButton.MemberSkillButtonList[i];
    }

    [Fact]
    public void TheTouchBoxSkillWidensTapsForItsTimeThenCoolsDown()
    {
        StartOnDay(1, 4);
        // The skill doubles the 0.95 tap scale; by 6.5 s it has reverted while the button cools
        // down with a countdown, refuses a press without changing the scale, and is usable 20.5 s
        // later.
        Do("click MemberSkillButton0 startSkillTouchbox");
        Assert.Equal(0.95f * 2, SpawnManager.InsSpawnManager.setScale().x, 3);
        Do("wait 6.5");
        Assert.Equal(0.95f, SpawnManager.InsSpawnManager.setScale().x, 3);
        Assert.False(SkillButton(0).interactable);
        Assert.NotEqual("", MemberSkillManager.InsMemberSkillButton.MemberSkillCoolTimeTextList[0].text);
        Assert.Equal("MemberSkillButton0 is not interactable", Host.Do("click MemberSkillButton0 startSkillTouchbox"));
        Assert.Equal(0.95f, SpawnManager.InsSpawnManager.setScale().x, 3);
        Do("wait 20.5");
        Assert.True(SkillButton(0).interactable);
    }

    [Fact]
    public void TheSpeedSkillSlowsTheWalkersItTouchesAndGivesTheirSpeedBack()
    {
        StartOnDay(1, 4);
        People walker = Host.Walkers().First().GetComponent<People>();
        // The first walker's horizontal velocity is the reference: 0.1 s after the skill it is
        // halved, and 5 s after the second press the box is gone and the speed is back.
        float speed = walker.GetComponent<Rigidbody2D>().velocity.x;
        Do("click MemberSkillButton1 startSKillSpeed", "wait 0.1");
        Assert.Equal(speed * 0.5f, walker.GetComponent<Rigidbody2D>().velocity.x, 3);
        Do("click MemberSkillButton1 startSKillSpeed", "wait 5");
        Assert.Null(Host.Find("SpeedSkillBox"));
        Assert.Equal(speed, walker.GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    [Fact]
    public void TheMineHitsTheWalkersThatStepOnItAndIsGoneAfterItsTime()
    {
        StartOnDay(1, 4);
        Do("click MemberSkillButton2 startSkillMine");
        GameObject mine = Host.Find("MineSkillBox(Clone)");
        // A pooled AA walker is retyped as Boss01, its health bar reset, and placed on the mine,
        // so within 0.1 s it takes 50 damage; by 5.1 s the mine is gone.
        People walker = PoolingSystem.Instance.InstantiateAPS("AA").GetComponent<People>();
        walker.setWalkerType("Boss01");
        walker.resetHealthBar();
        walker.transform.position = mine.transform.position;
        Do("wait 0.1");
        Assert.Equal(walker.CurrentMaxHealth - 50, walker.CurrentHealth);
        Do("wait 5");
        Assert.Null(Host.Find("MineSkillBox(Clone)"));
    }

    [Fact]
    public void TheStunSkillStopsTheWalkersThenLetsThemGo()
    {
        StartOnDay(1, 4);
        // Every walker stops while stunned; 4 s later the box is gone and each walker still alive
        // moves left again with negative x.
        Do("click MemberSkillButton3 startSkillStun", "wait 0.1");
        Assert.All(Host.Walkers(), w => Assert.Equal(0, w.GetComponent<Rigidbody2D>().velocity.x));
        Do("wait 4");
        Assert.Null(Host.Find("StunBox"));
        Assert.All(Host.Walkers().Where(w => !w.GetComponent<People>().isDiePeople()), w => Assert.True(w.GetComponent<Rigidbody2D>().velocity.x < 0));
    }

    [Fact]
    public void AHeroSkillLevelsUpForGoldAndLevelTenOpensTheNext()
    {
        NewGame();
        Do("click ButtonManager tmpShowMeTheMoney", "click ButtonManager setScrollView AbilityTab");
        // Hero skill 0 costs 15 gold for level 2 and stat 6; seven more reach level 9, where skill
        // 1 still refuses, and the tenth level opens it.
        Do("click HeroSkill0 upgradeHeroSkill 0");
        Assert.Equal(500000000 - 15, InsCommon.Ins.gGold);
        Assert.Equal(2, InsHeroSkill.HeroSkill.getSkillLevel(0));
        Assert.Equal(6f, InsHeroSkill.HeroSkill.getSkillStat(0));
        Assert.Equal("LV. 2", Get<AbilityContentManager>("HeroSkill0").LV.text);
        for (int i = 0; i < 7; i++) Do("click HeroSkill0 upgradeHeroSkill 0");
        Assert.Equal("HeroSkill1 is not interactable", Host.Do("click HeroSkill1 upgradeHeroSkill 1"));
        Do("click HeroSkill0 upgradeHeroSkill 0", "click HeroSkill1 upgradeHeroSkill 1");
        Assert.Equal(2, InsHeroSkill.HeroSkill.getSkillLevel(1));
    }

    [Fact]
    public void AButtonThePlayerCannotUseRefusesThePress()
    {
        NewGame();
        // On a new game member skill 0 is locked, and with 145 gold the ten-upgrade refuses,
        // leaving level and gold unchanged.
        Assert.Equal("MemberSkillButton0 is not interactable", Host.Do("click MemberSkillButton0 startSkillTouchbox"));
        Assert.Equal(0.95f, SpawnManager.InsSpawnManager.setScale().x, 3);
        InsCommon.Ins.gGold = 145;
        Do("click ButtonManager setScrollView MemberTab", "click Hero enableTenHundButton");
        Assert.Equal("MultipleTenButton is not interactable", Host.Do("click MultipleTenButton upgradeTenDPC"));
        Assert.Equal(1, InsCommon.Ins.lLv);
        Assert.Equal(145, InsCommon.Ins.gGold);
    }

    [Fact]
    public void AJewelSkillCostsAJewelAndTurnsItselfOff()
    {
        NewGame();
        // Jewel skill 0 costs one jewel, 5 to 4, and lifts a tap on base damage 10 to at least 20;
        // with damage 3000000000 a tap removes 6000000000, a value past the int range that the
        // health fields must hold.
        Do("click SkillButton0 startJewelSkillIndexOf 0");
        Assert.Equal(4, InsCommon.Ins.jJewel);
        People walker = AWalker();
        Tap(walker.gameObject);
        Assert.True(walker.CurrentHealth <= walker.CurrentMaxHealth - 20);
        InsCommon.Ins.dDamagePerClick = 3000000000;
        walker = AWalker();
        Tap(walker.gameObject);
        Assert.Equal(walker.CurrentMaxHealth - 6000000000, walker.CurrentHealth);
        InsCommon.Ins.dDamagePerClick = 10;
        // Jewel skill 1 quadruples the 0.95 tap scale; after 15.5 s skill 0 has turned itself off
        // and the scale is back to 0.95.
        Do("click SkillButton1 startJewelSkillIndexOf 1");
        Assert.Equal(0.95f * 4, SpawnManager.InsSpawnManager.setScale().x, 3);
        Do("wait 15.5");
        Assert.False(InsJewelSkilll.JewelSkill.getIsSkillEnable(0));
        Assert.Equal(0.95f, SpawnManager.InsSpawnManager.setScale().x, 3);

        // Jewel content 4 costs two jewels, 4 to 2, and gives one medal with the popup; with
        // jewels at 0, skill 3 does not turn on.
        Do("click ButtonManager setScrollView JewelSkillTab", "click JewelContent(Clone)#4 startJewelSkill");
        Assert.Equal(2, InsCommon.Ins.jJewel);
        Assert.Equal(1, InsCommon.Ins.gGP);
        Assert.NotNull(Host.Find("JewelGetPopUp"));

        InsCommon.Ins.jJewel = 0;
        Do("click SkillButton3 startJewelSkillIndexOf 3");
        Assert.False(InsJewelSkilll.JewelSkill.getIsSkillEnable(3));
    }
}

public class IncomeTests : GameTest
{
    [Fact]
    public void ANewWalkerKindOpensItsIncomeRowWhichPaysEverySecondAndLevelsUp()
    {
        // Clearing day 3 adds walker kind AB, which opens income row 0 paying 2 gold per second.
        ClearDay(3, 13);
        Do("click ShowNewWalkerManager closeShowWalkerSet", "wait 1.5");
        CommonAutoGetMoney row = InsAutoGetMoney.AutoGetMoneyIns.aAutoGetMList[0];
        Assert.Equal("AB", row.aName);
        Assert.True(row.aIsOpened);
        Assert.Equal("2골드 / 초", AutoGetMoneyManager.insAutoGetMoneyManager.CurrentTotalMoney.text);

        Do("click ButtonManager tmpShowMeTheMoney", "click ButtonManager setScrollView AutoGetMoneyTab", "wait 1");
        long gold = InsCommon.Ins.gGold;
        // The upgrade costs 2 gold and reaches level 2 with base reward 3; row 1 is still closed
        // and refuses.
        Do("click GetMoneyContent(Clone)#0 upgradeButtonClick");
        Assert.Equal(gold - 2, InsCommon.Ins.gGold);
        Assert.Equal(2, row.aLV);
        Assert.Equal(3, row.aBaseReward);
        Assert.NotEqual("", Host.Do("click GetMoneyContent(Clone)#1 upgradeButtonClick"));

        // With jewel skill 2 on, the per-second total reads 30 from a base reward of 3.
        Do("click ButtonManager slipScrollView", "click SkillButton2 startJewelSkillIndexOf 2", "wait 1");
        Assert.Equal("30골드 / 초", AutoGetMoneyManager.insAutoGetMoneyManager.CurrentTotalMoney.text);
    }

    [Fact]
    public void EachOpenedWalkerKindHasAnAbilityRowToUpgrade()
    {
        ClearDay(3, 13);
        Do("click ShowNewWalkerManager closeShowWalkerSet");
        Do("click ButtonManager tmpShowMeTheMoney", "click ButtonManager setScrollView WalkerAbilityTab");
        // One of 100 abilities is available and row 1 is locked; two upgrades of row 0 enable it
        // at level 2, stat 0.15 and next cost 150.
        Assert.Equal("1/100", Get<WalkerAbilityTabManager>("WalkerAbilityTab").SkillEAText.text);
        Assert.Equal("WalkerAbilityContent(Clone)#1 is locked", Host.Do("click WalkerAbilityContent(Clone)#1 upgradeAbility"));
        CommonWalkerAbility ability = InsWalkerAbility.WalkerAbilityIns.aAbilityList[0];
        Do("click WalkerAbilityContent(Clone)#0 upgradeAbility", "click WalkerAbilityContent(Clone)#0 upgradeAbility");
        Assert.True(ability.iIsAbilityEnable);
        Assert.Equal(2, ability.aAbilityLV);
        Assert.Equal(0.15f, ability.aAbilityStat, 3);
        Assert.Equal(150, ability.uUpgradeCost);
    }
}
