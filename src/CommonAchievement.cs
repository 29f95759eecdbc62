/*
 * Tracks one achievement's progress toward a limit and raises that limit each time its reward is
 * claimed. For pattern 5, progress mirrors the damage-per-click value on InsCommon.Ins; for every
 * other pattern it accumulates through addCurrentAchieve. checkCangetReward compares progress with
 * the limit. getReward grants jewels through InsCommon.Ins and then grows the limit by addition or
 * multiplication, depending on AchievementKind.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CommonAchievement
{
    long CurrentAchievement;
    int AchievementKind;

    string AchievementName;
    long AchievementLimit;
    long AddRateOfAchievement;
    long AchievementReward;
    long AddRateOfAchievmentReward;

    int AchievementPattern;

    public CommonAchievement()
    {

    }
    public CommonAchievement(int aAchievementKind, string aAchieveName, long aAchieveLimit, long aAddAchieve, long aAchieveReward, long aAddAchieveReward, int aAchievePattern)
    {
        AchievementKind = aAchievementKind;

        AchievementName = aAchieveName;
        AchievementLimit = aAchieveLimit;
        AddRateOfAchievement = aAddAchieve;
        AchievementReward = aAchieveReward;
        AddRateOfAchievmentReward = aAddAchieveReward;

        //Pattern에 쓰이는 숫자의 종류
        //1. 악수하기
        //2. 폭죽 발사하기
        //3. 캘리그라피
        //4. 스킬 사용
        //5. 최고 딜
        AchievementPattern = aAchievePattern;



        // Pattern 5 starts from the current damage-per-click value rather than zero, so it may
        // already meet its limit when created.
        if (AchievementPattern == 5)
        {
            CurrentAchievement = InsCommon.Ins.dDamagePerClick;
        }
        else
        {
            CurrentAchievement = 0;
        }
    }

    public void addCurrentAchieve(long Input)
    {
        if (AchievementPattern == 5) // 5패턴의 업적은 레어 최대한 가지고 있던 데미지 놈을 사용해서 Add 하지 않음
        {
            CurrentAchievement = InsCommon.Ins.dDamagePerClick;
        }
        else
        {
            // Other patterns add to their progress, so 40 plus 15 gives 55.
            this.CurrentAchievement = this.CurrentAchievement + Input;
        }
    }

    /// <summary>
    /// Claiming does not reset progress; only the limit moves. Kind 0 adds the rate (limit 100 at
    /// rate 50 becomes 150). Kind 1 multiplies (100 at rate 2 becomes 200). Any other kind keeps
    /// the limit unchanged. The method does not call checkCangetReward itself.
    /// </summary>
    public void getReward()
    {

         InsCommon.Ins.changeJewel(AchievementReward);

        if (AchievementKind == 0)
        {
            AchievementLimit = AchievementLimit + AddRateOfAchievement;
        }
        else if (AchievementKind == 1)
        {
            AchievementLimit = AchievementLimit * AddRateOfAchievement;
        }

    }


    public bool checkCangetReward()
    {
        // Reaching the limit exactly counts, so 100 of 100 returns true.
        if (CurrentAchievement >= AchievementLimit)
        {
            return true;
        }

        return false;
    }
    

    public long cCurrentAchievement
    {
        get { return CurrentAchievement; }
        set { CurrentAchievement = value; }
    }
    public int aAchievementKind
    {
        get { return AchievementKind; }
        set { AchievementKind = value; }
    }


    public string aAchievementName
    {
        get { return AchievementName; }
        set { this.AchievementName = value; }
    }

    public long aAchievementLimit
    {
        get { return AchievementLimit; }
        set { this.AchievementLimit = value; }
    }

    public long aAddRateAchievement
    {
        get { return AddRateOfAchievement; }
        set { this.AddRateOfAchievement = value; }
    }

    public long aAchievementReward
    {
        get { return AchievementReward; }
        set { this.AchievementReward = value; }
    }

    public long aAddRateAchievementReward
    {
        get { return AddRateOfAchievmentReward; }
        set { this.AddRateOfAchievmentReward = value; }
    }

    /// <summary>
    /// Only the constructor sets the pattern.
    /// </summary>
    public int aAchievementPattern
    {
        get { return AchievementPattern; }
    }
}
