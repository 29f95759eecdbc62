using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Each test starts the game as the host does, from scene 0, in a fresh save folder; the game's static state that a
// new process would not have carried over is put back first. No script may throw.
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Statics are put back before Host.Start, because scene scripts read them as the game starts.
    /// </summary>
    protected GameTest()
    {
        // Each test gets a new folder, so no test loads another test's save.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Application.QuitRequested = false;
        Advertisement.NextResult = ShowResult.Skipped;
        ButtonManager.IsOnScroll = false;
        InsHeroSkill.HeroSkill = new InsHeroSkill();
        InsWalkerAbility.WalkerAbilityIns = new InsWalkerAbility();
        // A fixed seed makes random spawns, critical hits and rate counts come out the same on
        // every run.
        UnityEngine.Random.InitState(7);
        Host.Start();
    }

    public void Dispose()
    {
        // This runs after the test body, so any exception a script logged fails the test even when
        // every assertion passed.
        Assert.Empty(Engine.Errors);
    }

    protected static void Do(params string[] commands)
    {
        // Host.Do returns an empty string on success and a message otherwise, so a refused click
        // or an unknown command fails here.
        foreach (string command in commands) Assert.Equal("", Host.Do(command));
    }

    // A new game as a player starts it: past the loading curtain, the intro story, the tutorial and the first walker.
    protected static void NewGame()
    {
        Do("wait 6", "click ButtonManager slipScrollView");
        Do("click TutoSet goToNextTuto", "click TutoSet goToNextTuto", "click TutoSet goToNextTuto", "click ButtonManager closePopUp TutoPage7");
        Do("wait 2", "click ShowNewWalkerManager closeShowWalkerSet", "wait 2");
    }

    // A saved game on that Day, with every walker and boss of the Days so far met and that many members opened,
    // started anew past the curtain.
    protected static void StartOnDay(int day, int members = 0)
    {
        Do("wait 2");
        InsCommon.Ins.aCurrentStageNum = day;
        InsCommon.Ins.aExStageNum = day - 1;
        InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex = members;
        InsCommon.Ins.aIsShowIntro = InsCommon.Ins.IsDPCTuto = InsCommon.Ins.IsAutoGetMTuto = InsCommon.Ins.IsMedalTuto = InsCommon.Ins.IsJewelTuto = true;
        // The loop stops at Day 300, so later Days add no walkers or bosses.
        for (int d = 1; d <= day && d <= 300; d++)
        {
            DataManager.InsDataManager.setStageData(d.ToString());
            GameDataEditor.GDEStgData stage = DataManager.InsDataManager.getStageData();
            if (stage.Boss) InsCommon.Ins.IsNewBoss.Add(stage.BossName);
            // MonsterNum holds two-letter walker codes back to back; "AAAB" gives AA and AB, and
            // each code is listed once.
            for (int i = 0; i < stage.MonsterNum.Length; i += 2)
            {
                if (!InsCommon.Ins.IsNewWalker.Contains(stage.MonsterNum.Substring(i, 2))) InsCommon.Ins.IsNewWalker.Add(stage.MonsterNum.Substring(i, 2));
            }
        }
        // The state is saved and the game restarted, so it comes back through the game's own load.
        SaveAndLoadData.InsSaveLoad.saveAll();
        Host.Start();
        Do("wait 7");
    }

    // That Day cleared, then that many seconds on.
    protected static void ClearDay(int day, int seconds)
    {
        StartOnDay(day);
        StageManager.InsStageManager.clearStageFromOtherScript();
        Do("wait " + seconds);
    }

    // A live walker well inside the street.
    protected static People AWalker()
    {
        // x < -23 leaves out walkers at the street's start, which Pooled counts as back in the
        // pool.
        return Host.Walkers().Select(w => w.GetComponent<People>()).First(p => !p.isDiePeople() && p.transform.position.x < -23);
    }

    protected static void Tap(GameObject target)
    {
        // Invariant culture keeps the decimal point a dot, so Host can parse the coordinates.
        Do(FormattableString.Invariant($"tap {target.transform.position.x} {target.transform.position.y}"));
    }

    // Back in its pool: put away, or already out again from the street's start.
    protected static bool Pooled(GameObject walker)
    {
        return !walker.activeSelf || walker.transform.position.x > -23;
    }

    protected static T Get<T>(string name) where T : Component
    {
        return Host.Find(name).GetComponent<T>();
    }
}
