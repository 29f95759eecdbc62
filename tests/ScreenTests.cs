/*
 * Drives the game end to end through a scripted host and checks saving, the loading curtain, the
 * dictionary screens, popups and the option and shop panels. Each class here inherits GameTest,
 * whose Do runs text commands such as "click Object method", "wait seconds", "key" and "quit",
 * while Host.Do returns the reply so a refused click can be asserted. Tests set up and read game
 * state directly through static singletons such as InsCommon.Ins and InsItem.ItemIns. Host.Start
 * starts the game again, so a value that survives it came back through the save file in
 * Application.persistentDataPath.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void TheNextStartLoadsWhatTheLastOneSaved()
    {
        ClearDay(3, 13);
        Do("click ShowNewWalkerManager closeShowWalkerSet", "click ButtonManager tmpShowMeTheMoney", "click ButtonManager tmpShowMeTheGP");
        Do("click ButtonManager setScrollView MemberTab", "click Hero enableTenHundButton", "click MultipleTenButton upgradeTenDPC", "click ButtonManager slipScrollView");
        InsItem.ItemIns.upgradeItem(InsItem.ItemIns.iItemList[10]);
        InsAutoGetMoney.AutoGetMoneyIns.upgradeSkill(InsAutoGetMoney.AutoGetMoneyIns.aAutoGetMList[0]);
        Do("quit");
        // The snapshot is an anonymous type, whose Equals compares each property by value, so the
        // one Assert.Equal after the restart checks all six values together.
        var saved = new { Day = InsCommon.Ins.aCurrentStageNum, Gold = InsCommon.Ins.gGold, GP = InsCommon.Ins.gGP, Jewel = InsCommon.Ins.jJewel, Damage = InsCommon.Ins.dDamagePerClick,
            Kinds = InsAchievement.AchievementIns.aAchieveList[0].cCurrentAchievement };

        Host.Start();
        Do("wait 2");
        Assert.Equal(saved, new { Day = InsCommon.Ins.aCurrentStageNum, Gold = InsCommon.Ins.gGold, GP = InsCommon.Ins.gGP, Jewel = InsCommon.Ins.jJewel, Damage = InsCommon.Ins.dDamagePerClick,
            Kinds = InsAchievement.AchievementIns.aAchieveList[0].cCurrentAchievement });
        // Checking day 4 on its own guards against both snapshots holding the same fresh-game
        // values, which would make the equality above pass with no save at all.
        Assert.Equal(4, saved.Day);
        // Item 10 was bought before quitting and is read back here through
        // getItemPatternEnable(11); the income row upgraded before quitting comes back opened at
        // level 2.
        Assert.True(InsItem.ItemIns.getItemPatternEnable(11));
        Assert.Equal(2, InsAutoGetMoney.AutoGetMoneyIns.aAutoGetMList[0].aLV);
        Assert.True(InsAutoGetMoney.AutoGetMoneyIns.aAutoGetMList[0].aIsOpened);

        // a save that can't be read starts a new game, which saves over it
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "savedGames.gd"), "not a save");
        // Starting over the unreadable file must record exactly one SerializationException in
        // Engine.Errors, since Single() fails on none or several.
        Host.Start();
        Do("wait 2");
        Assert.IsType<System.Runtime.Serialization.SerializationException>(Engine.Errors.Single());
        Engine.Errors.Clear();
        // Day 1 shows that the failed load fell back to a fresh game.
        Assert.Equal(1, InsCommon.Ins.aCurrentStageNum);
        // Saving at the end leaves a readable file in place of the text written above.
        SaveAndLoadData.InsSaveLoad.saveAll();
    }

    [Fact]
    public void TheGameSavesItselfEveryEightySeconds()
    {
        NewGame();
        // Gold is changed after the new game with no explicit save, so it survives Host.Start only
        // through the game saving on its own during the 75-second wait.
        InsCommon.Ins.gGold = 1234;
        Do("wait 75");
        Host.Start();
        Do("wait 2");
        Assert.Equal(1234, InsCommon.Ins.gGold);
    }

    [Fact]
    public void TheLoadingCurtainHoldsTheGameForFourSecondsThenTheIntroAndTutorialBegin()
    {
        // Waits add up from the start: at 1.1 s the curtain is up and time is frozen, at 3.1 s its
        // first child shows its final text, and by 5.1 s it is gone and the intro story and
        // tutorial page 0 are up.
        Do("wait 1.1");
        Assert.NotNull(Host.Find("LoadingSet"));
        Assert.Equal(0, Time.timeScale);
        Do("wait 2");
        Assert.Equal("도착!", Host.Find("LoadingSet").transform.GetChild(0).GetComponent<TextMeshProUGUI>().text);
        Do("wait 2");
        Assert.Null(Host.Find("LoadingSet"));
        Assert.NotNull(Host.Find("StoryDetailBox(Clone)"));
        Assert.NotNull(Host.Find("TutoPage0"));
    }

    [Fact]
    public void EveryThirtyDaysTheCurtainFallsAgain()
    {
        // Clearing day 30 moves to day 31 and brings the curtain back with time stopped;
        // aGotoOtherLocation of 61 matches 31 + 30, thirty days on.
        ClearDay(30, 12);
        Assert.Equal(31, InsCommon.Ins.aCurrentStageNum);
        Assert.NotNull(Host.Find("LoadingSet"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(61, InsCommon.Ins.aGotoOtherLocation);
    }
}

public class DictionaryTests : GameTest
{
    [Fact]
    public void AnAchievementPaysItsJewelsOnlyOnceItsGoalIsReached()
    {
        NewGame();
        // A new game has 5 jewels and the first achievement at 1 of 3, so its reward button
        // refuses and the jewel count stays 5.
        Do("click ButtonManager setScrollView AchieveSet");
        Assert.Equal("행인 모으기    1 / 3", Get<AchieveContentManager>("AchieveContent(Clone)#0").Description.text);
        Assert.Equal("AchieveContent(Clone)#0 is not interactable", Host.Do("click AchieveContent(Clone)#0 getReward"));
        Assert.Equal(5, InsCommon.Ins.jJewel);

        // Reopening the tab after the jewel cheat refreshes the list; claiming achievement 3
        // leaves 26 jewels, raises its goal to 40 and shows the popup, and a second claim gets a
        // refusal reply.
        Do("click ButtonManager tmpShowMeTheJewel", "click ButtonManager slipScrollView", "click ButtonManager setScrollView AchieveSet");
        Do("click AchieveContent(Clone)#3 getReward");
        Assert.Equal(26, InsCommon.Ins.jJewel);
        Assert.Equal(40, InsAchievement.AchievementIns.aAchieveList[3].aAchievementLimit);
        Assert.NotNull(Host.Find("JewelGetPopUp"));
        Assert.NotEqual("", Host.Do("click AchieveContent(Clone)#3 getReward"));
    }

    [Fact]
    public void TheWalkerDictionaryShowsTheWalkersMetAndTheirDetails()
    {
        NewGame();
        // Only one of 100 walkers is met on day 1; its detail box shows that walker's name,
        // comment and fifth talk line, and closing destroys the box.
        Do("click ButtonManager setScrollView WalkerDicTab");
        Assert.Equal("1 / 100", Get<WalkerDicTabManager>("WalkerDicTab").DicContenEA.text);
        Do("click WalkerDicContent(Clone) clickToDetail");
        WalkerDetailBoxManager detail = Get<WalkerDetailBoxManager>("WalkerDetailBox(Clone)");
        Assert.Equal("회사원 AA(평범한 걸음)", detail.WalkerName.text);
        Assert.Equal("오늘도 행사장 앞을 지나간다.", detail.CommentText.text);
        Assert.Equal("구경만 할게요", detail.TalkBoxText5.text);
        Do("click WalkerDetailBox(Clone) closeWalkerDetailBox");
        Assert.Null(Host.Find("WalkerDetailBox(Clone)"));
    }

    [Fact]
    public void TheStoryDictionaryUnlocksStoriesAsTheyHappenAndPagesThroughThem()
    {
        NewGame();
        Do("click ButtonManager setScrollView StoryDicSet");
        // A non-empty reply means story 1 is still locked. Story 0 stays open after two pages
        // forward; one back and two forward run past its last page and close it, while time stays
        // at 0 with the dictionary panel still open.
        Assert.NotEqual("", Host.Do("click StoryContent(Clone)#1 clickToDetail"));
        Do("click StoryContent(Clone)#0 clickToDetail", "click StoryDetailBox(Clone) goToNext", "click StoryDetailBox(Clone) goToNext");
        Assert.NotNull(Host.Find("StoryDetailBox(Clone)"));
        Do("click StoryDetailBox(Clone) goToAgo", "click StoryDetailBox(Clone) goToNext", "click StoryDetailBox(Clone) goToNext");
        Assert.Null(Host.Find("StoryDetailBox(Clone)"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ADeveloperShowsTheirTextsInTheDetailBox()
    {
        NewGame();
        Do("click ButtonManager setScrollView DeveloperDic");
        // Developer entries reuse WalkerDetailBoxManager, so their name, comment and last talk
        // line land in the fields the walker dictionary uses.
        Assert.Equal(new[] { "기획", "그래픽", "프로그래밍" }, Enumerable.Range(0, 3).Select(i => Get<TextMeshProUGUI>("ContentName#" + i).text));
        Do("click DeveloperContent(Clone)#1 clickToDetail");
        WalkerDetailBoxManager detail = Get<WalkerDetailBoxManager>("WalkerDetailBox(Clone)");
        Assert.Equal("그래픽", detail.WalkerName.text);
        Assert.Equal("행인들을 그렸습니다.", detail.CommentText.text);
        Assert.Equal("300일차에서 만나요!", detail.TalkBoxText5.text);
    }

    [Fact]
    public void AWalkerIsSharedAsAScreenshot()
    {
        NewGame();
        Do("click ButtonManager setScrollView WalkerDicTab", "click WalkerDicContent(Clone) clickToDetail", "click WalkerDetailBox(Clone) shareContent");
        string png = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
        Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("startActivity"));
        Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("file://" + png));
        Assert.Contains(AndroidJavaObject.Calls, c => c.EndsWith("setType(image/png)"));
    }
}

public class PopUpTests : GameTest
{
    [Fact]
    public void ANewWalkerIsShownAndSpawningWaitsUntilThePopupCloses()
    {
        // The first six seconds bring up the tutorial, which is paged and closed; eight seconds
        // later the first walker's popup is up with no walker spawned, and only closing it plus
        // one second lets them appear.
        Do("wait 6", "click ButtonManager slipScrollView", "click TutoSet goToNextTuto", "click TutoSet goToNextTuto", "click TutoSet goToNextTuto", "click ButtonManager closePopUp TutoPage7");
        Do("wait 8");
        Assert.NotNull(Host.Find("ShowNewWalkerSet"));
        Assert.Empty(Host.Walkers());
        Assert.Equal("\n회사원 AA(평범한 걸음)\n\n오늘도 행사장 앞을 지나간다.", ShowNewWalkerManager.InsShowNewWalker.TMtext.text);
        Do("click ShowNewWalkerManager closeShowWalkerSet", "wait 1");
        Assert.Null(Host.Find("ShowNewWalkerSet"));
        Assert.NotEmpty(Host.Walkers());
    }

    [Fact]
    public void ANewBossComesWithItsStoryAndPopup()
    {
        // Clearing day 9 flags Boss01 as new and opens its story first; the boss popup follows the
        // story, and Boss01(Clone) spawns only after that popup closes.
        ClearDay(9, 13);
        Assert.Equal(new[] { "Boss01" }, InsCommon.Ins.IsNewBoss);
        Assert.NotNull(Host.Find("StoryDetailBox(Clone)"));
        Do("click ButtonManager slipScrollView", "wait 3");
        Assert.NotNull(Host.Find("ShowNewWalkerSet"));
        Assert.Empty(Host.Walkers());
        Do("click ShowNewWalkerManager closeShowWalkerSet", "wait 1");
        Assert.Equal(new[] { "Boss01(Clone)" }, Host.Walkers().Select(w => w.name));
    }

    [Fact]
    public void TheTutorialPagesThroughAndEndsAndDayTwoShowsTheUpgradeTutorial()
    {
        // Three presses go from page 0 through page 2 to page 7, so pages are not shown in order;
        // closing page 7 removes the whole TutoSet and resumes time.
        Do("wait 6", "click ButtonManager slipScrollView");
        Assert.NotNull(Host.Find("TutoPage0"));
        Do("click TutoSet goToNextTuto", "click TutoSet goToNextTuto");
        Assert.NotNull(Host.Find("TutoPage2"));
        Do("click TutoSet goToNextTuto");
        Assert.NotNull(Host.Find("TutoPage7"));
        Do("click ButtonManager closePopUp TutoPage7");
        Assert.Null(Host.Find("TutoSet"));
        Assert.Equal(1, Time.timeScale);

        Do("wait 2", "click ShowNewWalkerManager closeShowWalkerSet");
        // Filling the gauge ends day 1; 13 s later day 2 pauses time on tutorial page 3, whose
        // next page is again 7.
        StageManager.InsStageManager.increaseGauge(10);
        Do("wait 13");
        Assert.NotNull(Host.Find("TutoPage3"));
        Assert.Equal(0, Time.timeScale);
        Do("click TutoSet goToNextTuto");
        Assert.NotNull(Host.Find("TutoPage7"));
    }

    [Fact]
    public void TheReviewPopupOnDayFifteenPaysOneJewelOnce()
    {
        // Day 15 shows the review popup; both presses open the store page, but jewels go from 5 to
        // 6 only once.
        ClearDay(14, 12);
        Assert.NotNull(Host.Find("ReviewPopUp"));
        Do("click ButtonManager goToAndroidMarket", "click ButtonManager goToAndroidMarket");
        Assert.Equal(6, InsCommon.Ins.jJewel);
        Assert.Equal(2, Application.OpenedURLs.Count(u => u.Contains("com.norrifen.kingofsale")));
    }
}

public class PanelTests : GameTest
{
    [Fact]
    public void StatisticsShowWhatThePlayerHasDone()
    {
        NewGame();
        GameObject walker = AWalker().gameObject;
        Tap(walker);
        Tap(walker);
        Do("click ButtonManager setScrollView StatisticsSet");
        // Texts are compared with the live InsCommon counters rather than fixed numbers, except
        // damage 10 and day 1; the two taps make the kill count nonzero.
        var texts = Get<StatisticsManager>("StatisticsSet").TextList;
        Assert.Equal("총 획득 코인 : " + InsCommon.Ins.aEarnTotalGold, texts[1].text);
        Assert.Equal("현재 행사력 : 10", texts[3].text);
        Assert.Equal("현재까지 잡은 행인 수 : " + InsCommon.Ins.aTotalKillWalker, texts[5].text);
        Assert.True(InsCommon.Ins.aTotalKillWalker > 0);
        Assert.Equal("현재 날짜 : 1Day", texts[6].text);
    }

    [Fact]
    public void PanelsPauseThePlayAndOptionsSwitchTheSound()
    {
        NewGame();
        // Escape toggles the options panel and a tab button pressed twice closes its tab; an open
        // panel sets timeScale to 0 and closing it sets 1.
        Do("key escape");
        Assert.NotNull(Host.Find("OptionSet"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(ButtonManager.IsOnScroll);
        Do("key escape");
        Assert.Null(Host.Find("OptionSet"));
        Assert.Equal(1, Time.timeScale);
        Do("click ButtonManager setScrollView ItemTab");
        Assert.Equal(0, Time.timeScale);
        Do("click ButtonManager setScrollView ItemTab");
        Assert.Equal(1, Time.timeScale);

        Assert.Equal("BGM", AudioController.Music);
        // Both switches off stop the music and set SFX to 0; both on again restore BGM and SFX
        // 100.
        Do("click AudioPlayer changeBgSound", "click AudioPlayer changeBeepSound");
        Assert.False(InsCommon.Ins.IsBgSound || InsCommon.Ins.IsBeepSound);
        Assert.Null(AudioController.Music);
        Assert.Equal(0, AudioController.CategoryVolumes["SFX"]);
        Do("click AudioPlayer changeBgSound", "click AudioPlayer changeBeepSound");
        Assert.Equal("BGM", AudioController.Music);
        Assert.Equal(100, AudioController.CategoryVolumes["SFX"]);

        // Deleting the save first proves quitGame writes a new one as well as asking to quit.
        File.Delete(Path.Combine(Application.persistentDataPath, "savedGames.gd"));
        Do("click ButtonManager quitGame");
        Assert.True(Application.QuitRequested);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "savedGames.gd")));
    }

    [Fact]
    public void OnlyAFinishedAdPaysTwoJewels()
    {
        NewGame();
        // No ad result set pays nothing and Failed pays nothing either; only Finished adds 2
        // jewels, 5 to 7, with the popup.
        Do("click ButtonManager setScrollView JewelSkillTab", "click UnityAdsManager ShowRewardedAd");
        Assert.Equal(5, InsCommon.Ins.jJewel);
        Advertisement.NextResult = ShowResult.Failed;
        Do("click UnityAdsManager ShowRewardedAd");
        Assert.Equal(5, InsCommon.Ins.jJewel);
        Advertisement.NextResult = ShowResult.Finished;
        Do("click UnityAdsManager ShowRewardedAd");
        Assert.Equal(7, InsCommon.Ins.jJewel);
        Assert.Equal("보석 2개를 얻었습니다.", Get<JewelGetPopUpManager>("JewelGetPopUp").JewelGetText.text);
    }

    [Fact]
    public void APaidPurchaseGivesItsJewels()
    {
        NewGame();
        Do("click ButtonManager setScrollView JewelSkillTab");
        // succeedIAP is called directly, skipping the store flow: product 0 adds 30 jewels, 5 to
        // 35, and product 1 adds 100, 35 to 135.
        Get<IAPManager>("IAPManager").succeedIAP(0);
        Assert.Equal(35, InsCommon.Ins.jJewel);
        Get<IAPManager>("IAPManager").succeedIAP(1);
        Assert.Equal(135, InsCommon.Ins.jJewel);
        Assert.Equal("보석 100개를 얻었습니다.", Get<JewelGetPopUpManager>("JewelGetPopUp").JewelGetText.text);
    }
}
