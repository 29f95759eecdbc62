/*
 * Holds the settings and progress of one automatic income source: reward and cost with their
 * increase amounts, elapsed time, current and maximum level, an unlock number and an opened flag.
 * It performs no calculations itself. Other code reads and writes each value through its property,
 * and UpdateFromSpreadSheet refreshes the growth amounts and the level cap.
 */
using System;
using UnityEngine;
using GameDataEditor;

[System.Serializable]
public class CommonAutoGetMoney
{
    string Name;
    long BaseReward;// 기본 보상
    long RewardIncreaseAmount;//보상 증가량
    float TakedTime;//소모시간
    bool IsOpened;//활성화 여부
    long BaseCost;//기본 비용
    float CostIncreaseAmount;//소모비용 증가량
    int LV;
    int MaxLV;


    int UnLockNum;

    public CommonAutoGetMoney()
    {

    }

    /// <summary>
    /// New instances always start closed, whatever the arguments; callers open them through
    /// aIsOpened.
    /// </summary>
    public CommonAutoGetMoney(string aName, long bBaseReward, long rRewardIncreaseAmount, float tTakedTime, long bBaseCost, float cCostIncreaseAmount, int lLV, int mMaxLV, int aUnLockNum )
    {
        this.Name = aName;
        this.BaseReward = bBaseReward;
        this.RewardIncreaseAmount = rRewardIncreaseAmount;
        this.TakedTime = tTakedTime;
        this.BaseCost = bBaseCost;
        this.CostIncreaseAmount = cCostIncreaseAmount;
        this.LV = lLV;
        this.MaxLV = mMaxLV;
        this.UnLockNum = aUnLockNum;
        this.IsOpened = false;

    }

    /// <summary>
    /// Overwrites only the increase amounts and MaxLV. LV, the base values, time, unlock number and
    /// opened flag stay as they are, so current progress survives a refresh. LV is not clamped if
    /// MaxLV is lowered below it.
    /// </summary>
    public void UpdateFromSpreadSheet(long bRewardIncreaseAmount, float bCostIncreaseAmount, int bMaxLV)
    {
        this.RewardIncreaseAmount = bRewardIncreaseAmount;
        this.CostIncreaseAmount = bCostIncreaseAmount;
        this.MaxLV = bMaxLV;
    }
    public string aName
    {
        set { this.Name = value; }
        get { return Name; }
    }

    public long aBaseReward
    {
        set { this.BaseReward = value; }
        get { return BaseReward; }
    }
    public long aRewardIncreaseAmount
    {
        set { this.RewardIncreaseAmount = value; }
        get { return RewardIncreaseAmount; }
    }
    public float aTakedTime
    {
        set { this.TakedTime = value; }
        get { return TakedTime; }
    }



    public long aBaseCost
    {
        set { this.BaseCost = value; }
        get { return BaseCost; }
    }
    public float aCostIncreaseAmount
    {
        set { this.CostIncreaseAmount = value; }
        get { return CostIncreaseAmount; }
    }

    public int aLV
    {
        set { this.LV = value; }
        get { return LV; }
    }

    public int aMaxLV
    {
        set { this.MaxLV = value; }
        get { return MaxLV; }
    }

    public bool aIsOpened
    {
        set { this.IsOpened = value; }
        get { return IsOpened; }
    }

    public int aUnLockNum
    {
        set { this.UnLockNum = value; }
        get { return UnLockNum; }
    }
}
