/*
 * Holds the player's gold, GP and jewel balances, the click-damage upgrade state, lifetime totals,
 * and the scene, stage and tutorial flags in one serializable object shared through the static Ins
 * field. Every currency change first goes through a check method, which rejects any change that
 * would push the balance below zero. Gold changes feed achievement entries, and jewel and GP
 * changes save all data right after they are applied. A click-damage upgrade pays the current cost
 * and then raises it by a step that itself grows every NextAddMoneyPlusLV levels;
 * calculateTotalCostForDPCUpgrade previews that sequence without changing any state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class InsCommon
{
    /// <summary>
    /// The static initializer builds the first instance, but the constructor also assigns Ins, so
    /// any instance constructed later replaces it as the shared one.
    /// </summary>
    public static InsCommon Ins = new InsCommon();

    private long Gold;
    private long GP;
    private long Jewel;
    private long DamagePerClick = 10; //Click Base Damage
    private long ModifiedDamagePerClick = 1;//Upgrade Per click 
    private long FactorDamagePerClick = 10; //Upgrade Current Damage
    private long CostForUpgradeDamagePerClick = 10; //Base Cost
    private bool[] Member;
    private long AddMoney = 5;
    private long AddMoneyPlus = 5;
    private int DefaultLevel = 1;//Default Level, Reset Value
    private int FactorDamagePerClickLevel = 1; //Upgrade Level
    private int NextAddMoneyPlusLV = 100;
    private int ReviewRequireCount;
    private DateTime lastDateTime;
    private long totalKillWalker;
    private DateTime TotalPlayTime;
    private int GameClearNumber;

    private long EarnTotalGold;
    private long UseTotalGold;
    private long EarnTotalJewel;
    private long UseTotalJewel;
    private int TotalWarNumber;
    private int BuyItemNumber;
    private float TotalMonsterDamage;
    private float TotalPlyaerDamage;

    public bool IsBgSound = true;
    public bool IsBeepSound = true;

    private long FactorCost;

    private int CurrentStageNum = 1;
    public List<string> IsNewWalker = new List<string>();
    public List<string> IsNewBoss = new List<string>();

    private int ReLoadSceneNum = 11;

    private int GotoOtherLocation = 31;

    private int ExStageNum;

    private bool IsShowIntro;

    private bool IsShowTuto;

    private bool IsShowTutoTwo;

    public bool IsDPCTuto;

    public bool IsAutoGetMTuto;

    public bool IsMedalTuto;

    public bool IsJewelTuto;

    public InsCommon()
    {
        Ins = this;
        Gold = 0;
        GP = 0;
        Jewel = 5; //시작 보석
        totalKillWalker = 0; //처치한 몬스터수

        // The first upgrade price starts at the base cost of 10.
        FactorCost = this.CostForUpgradeDamagePerClick;

        IsBgSound = true;
        IsBeepSound = true;

    }

    /// <summary>
    /// A positive input is earnings and a negative one is spending; a change that would overdraw is
    /// dropped silently. The running totals are written on the shared Ins instance, which may not
    /// be this one.
    /// </summary>
    public void changeMoney(long input)
    {
        if (!checkMoney(input))
        {
            return;
        }
        Gold = Gold + input;
        if (input > 0)
        {
            Ins.EarnTotalGold = Ins.EarnTotalGold + input;
            InsAchievement.AchievementIns.aAchieveList[4].addCurrentAchieve(input);
        }
        else
        {
            // Subtracting a negative input adds its size, so UseTotalGold grows and achievement
            // entry 6 receives a positive amount.
            Ins.UseTotalGold = Ins.UseTotalGold - input;
            InsAchievement.AchievementIns.aAchieveList[6].addCurrentAchieve(-input);
        }

    }

    /// <summary>
    /// Tells whether the signed change keeps gold at zero or above; for example, Gold 8 with input
    /// -10 gives 18 short of nothing, so it returns false.
    /// </summary>
    public bool checkMoney(long input)
    {
        if (Gold + input < 0)
        {
            return false;
        }
        return true;
    }

    public bool checkGP(long Input)
    {
        if (GP + Input < 0)
        {
            return false;
        }
        return true;
    }
    public bool checkJewel(long input)
    {
        if (Jewel + input < 0)
        {
            return false;
        }
        return true;
    }

    public void changeJewel(long Input)
    {
        if (!checkJewel(Input))
        {
            return;
        }
        Jewel = Jewel + Input;
        if (Input > 0)
        {
            EarnTotalJewel = EarnTotalJewel + Input;
            InsAchievement.AchievementIns.aAchieveList[3].addCurrentAchieve(Input);
        }
        else
        {
            UseTotalJewel = UseTotalJewel - Input;
        }

        // Only an accepted change is saved at once and then pushed to the jewel skill manager; a
        // rejected one returns before either step.
        SaveAndLoadData.InsSaveLoad.saveAll();

        JewelSkillManager.JSManager.updateJewel();

    }
    public void changeGP(long Input)
    {
        if (!checkGP(Input))
        {
            return;
        }
        this.GP += Input;
        SaveAndLoadData.InsSaveLoad.saveAll();
    }

    /// <summary>
    /// Starting from cost 10, AddMoney 5 and damage 10, one upgrade pays 10, sets the next cost to
    /// 15, moves to level 2 and raises damage to 11. When the new level is a multiple of 100,
    /// AddMoney grows by AddMoneyPlus (5 to 10), so later upgrades rise in price faster.
    /// </summary>
    public void upgradeDamagePerClick()
    {
        if (checkMoney(-FactorCost))
        {
            changeMoney(-FactorCost); // 현재 업그레이드 할 값
            FactorCost = FactorCost + AddMoney; // 업그레이드에 드는 비용 증가
            FactorDamagePerClickLevel = FactorDamagePerClickLevel + 1;
            if (FactorDamagePerClickLevel % NextAddMoneyPlusLV == 0)
            {
                AddMoney = AddMoney + AddMoneyPlus;
            }
            FactorDamagePerClick = FactorDamagePerClick + ModifiedDamagePerClick;
        }
        else
        {
            Debug.Log("Upgrade Fail");
        }
    }

    /// <summary>
    /// Sums the price of Input upgrades in a row, using local copies so the real state is
    /// untouched. An Input of zero or less returns 0. From level 1, cost 10 and add 5, an Input of
    /// 3 gives 10+15+20=45.
    /// </summary>
    public long calculateTotalCostForDPCUpgrade(int Input)
    {
        long totalCost = 0;
        int UpgradeLevel = FactorDamagePerClickLevel;
        long Cost = FactorCost;
        long Add = AddMoney;

        for (int i = FactorDamagePerClickLevel; i < FactorDamagePerClickLevel + Input; i++)
        {
            // The starting level is skipped because upgradeDamagePerClick already raised AddMoney
            // on reaching it, and counting it again would double the step.
            if (UpgradeLevel % NextAddMoneyPlusLV == 0 && UpgradeLevel != FactorDamagePerClickLevel)
            {
                Add = Add + AddMoneyPlus;
            }
            totalCost = totalCost + Cost;
            Cost = Cost + Add;
            UpgradeLevel++;
        }

        return totalCost;
    }

    /// <summary>
    /// Values under four digits are returned as they are. Longer ones keep the leading group of one
    /// to three digits, a dot, the next two digits, and a letter for the number of thousands
    /// groups. For example, 12345 has length 5, so FrontNum is 2 and BackNum is 1, giving "12.34A";
    /// 1234567 gives "1.23B".
    /// </summary>
    public string changeBigNumToChar(long input)
    {
        string strInput = input.ToString();
        string DiviedInput = string.Empty;

        if (strInput.Length < 4) { return input.ToString(); }

        int FrontNum = strInput.Length % 3;
        int BackNum = (strInput.Length - 1) / 3;
        if (FrontNum == 0) { FrontNum = 3; }
        // Extra digits are cut off rather than rounded.
        DiviedInput = strInput.Substring(0, FrontNum) + "." + strInput.Substring(FrontNum, 2);
        int asciiNum = 65;
        // 65 is 'A' in ASCII, and each further group of three digits moves one letter on.
        asciiNum = asciiNum + BackNum - 1;
        char asciiChar = (char)asciiNum;
        string convertStr = asciiChar.ToString();
        DiviedInput = DiviedInput + convertStr;

        return DiviedInput;
    }

    /// <summary>
    /// Adds Input to the current value, unlike the aReLoadSceneNum setter, which replaces it.
    /// </summary>
    public void setNextReLoadSceneNum(int Input)
    {
        ReLoadSceneNum = ReLoadSceneNum + Input;
    }

    /// <summary>
    /// Also adds Input to the current value; aGotoOtherLocation assigns it outright.
    /// </summary>
    public void setNextGotoOtherLocation(int Input)
    {
        GotoOtherLocation = GotoOtherLocation + Input;
    }




    public long gGold
    {
        set { this.Gold = value; }
        get { return Gold; }
    }

    public long gGP
    {
        set { this.GP = value; }
        get { return this.GP; }
    }

    public long jJewel
    {
        set { this.Jewel = value; }
        get { return this.Jewel; }
    }

    /// <summary>
    /// Exposes the upgraded FactorDamagePerClick, not the DamagePerClick base field.
    /// </summary>
    public long dDamagePerClick
    {
        set { this.FactorDamagePerClick = value; }
        get { return this.FactorDamagePerClick; }
    }

    public int lLv
    {
        set { this.FactorDamagePerClickLevel = value; }
        get { return this.FactorDamagePerClickLevel; }
    }

    /// <summary>
    /// The price of the next upgrade; setting it here skips the cost growth rules.
    /// </summary>
    public long cCost
    {
        set { this.FactorCost = value; }
        get { return this.FactorCost; }
    }

    public long aAddCost
    {
        set { this.AddMoney = value; }
        get { return this.AddMoney; }
    }

    public long uUpgradeRate
    {
        set { this.ModifiedDamagePerClick = value; }
        get { return this.ModifiedDamagePerClick; }
    }
    public int aCurrentStageNum
    {
        get { return CurrentStageNum; }
        set { CurrentStageNum = value; }
    }
    public bool aIsShowIntro
    {
        get { return IsShowIntro; }
        set { IsShowIntro = value; }
    }
    public bool aIsShowTuto
    {
        get { return IsShowTuto; }
        set { IsShowTuto = value; }
    }
    public int aReLoadSceneNum
    {
        get { return ReLoadSceneNum; }
        set { ReLoadSceneNum = value; }
    }
    public int aExStageNum
    {
        get { return ExStageNum; }
        set { ExStageNum = value; }
    }

    public int aGotoOtherLocation
    {
        get { return GotoOtherLocation; }
        set { GotoOtherLocation = value; }
    }

    public int aReviewRequireCount
    {
        get { return ReviewRequireCount; }
        set { ReviewRequireCount = value; }
    }

    public long aEarnTotalGold
    {
        get { return EarnTotalGold; }
        set { EarnTotalGold = value; }
    }

    public long aEarnTotalJewel
    {
        get { return EarnTotalJewel; }
        set { EarnTotalJewel = value; }
    }

    public long aTotalKillWalker
    {
        get { return totalKillWalker; }
        set { totalKillWalker = value; }
    }

    public DateTime aTotalPlayTime
    {
        get { return TotalPlayTime; }
        set { TotalPlayTime = value; }
    }

}
