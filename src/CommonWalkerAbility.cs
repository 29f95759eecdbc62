using UnityEngine;

public class CommonWalkerAbility
{

    string AbilityName; //이름
    bool IsAbilityEnable; //활성화 되었는지 체크 
    int AbilityLV; // 현재 레밸
    int MaximumLV; //최대 레벨
    int AbilityPattern; // 능력 메타 패턴    
    float AbilityStat; //능력치 값 (약 3 -> 3배)
    float AbilityUpgradeRate; //능력치 상승폭 ( 약 0.2 -> 20%)
    long UpgradeCost; //강화 비용
    long UpgradeCostAddRate; //강화 비용 상승폭


    public CommonWalkerAbility()
    {

    }

    public CommonWalkerAbility(string aAbilityName, bool iIsAbilityEnable, int mMaximumLV, int aAbilityPattern, float aAbilityStat, float aAbilityUR, long uUpgradeCost, long uUpgradeCostAR)
    {

        AbilityName = aAbilityName; //이름
        IsAbilityEnable = iIsAbilityEnable; //활성화 되었는지 체크 
        AbilityLV = 0; // 현재 레밸
        MaximumLV = mMaximumLV; //최대 레벨
        AbilityPattern = aAbilityPattern; // 능력 메타 패턴    
        AbilityStat = aAbilityStat; //능력치 값 (약 3 -> 3배)
        AbilityUpgradeRate = aAbilityUR; //능력치 상승폭 ( 약 0.2 -> 20%)
        UpgradeCost = uUpgradeCost; //강화 비용
        UpgradeCostAddRate = uUpgradeCostAR; //강화 비용 상승폭




    }

    public string aAbilityName
    {
        get { return AbilityName; }
        set { AbilityName = value; }
    }

    public bool iIsAbilityEnable
    {
        get { return IsAbilityEnable; }
        set { IsAbilityEnable = value; }
    }

    public int aAbilityLV
    {
        get { return AbilityLV; }
        set { AbilityLV = value; }
    }


    public int aAbilityMaxLV
    {
        get { return MaximumLV; }
        set { MaximumLV = value; }
    }

    public int aAbilityPattern
    {
        get { return AbilityPattern; }
        set { AbilityPattern = value; }
    }

    public float aAbilityStat
    {
        get { return AbilityStat; }
        set { AbilityStat = value; }
    }

    public float aAbilityUpgradeRate
    {
        get { return AbilityUpgradeRate; }
        set { AbilityUpgradeRate = value; }
    }


    public long uUpgradeCost
    {
        get { return UpgradeCost; }
        set { UpgradeCost = value; }
    }

    public long uUpgradeCostAddRate
    {
        get { return UpgradeCostAddRate; }
        set { UpgradeCostAddRate = value; }
    }

}
