/*
 * Holds the five upgradable hero skills as CommonHeroSkill entries in a fixed order and offers
 * index-based access plus a paid upgrade. Constructing an instance builds its own list and points
 * the static HeroSkill at that instance, so the most recently built object is the one other code
 * reaches through HeroSkill. upgradeSkill spends money through InsCommon.Ins and raises stat, cost
 * and level together. The get/set methods read or overwrite single fields of an entry by list
 * index.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InsHeroSkill : CommonHeroSkill
{
    /// <summary>
    /// Initialised when the class is first used; any later construction replaces it through the
    /// constructor's HeroSkill = this.
    /// </summary>
    public static InsHeroSkill HeroSkill = new InsHeroSkill();

    private string SkillName1;
    private string SkillName2;
    private string SkillName3;
    private string SkillName4;
    private string SkillName5;
    private List<CommonHeroSkill> HeroSkillList = new List<CommonHeroSkill>();

    public InsHeroSkill()
    {
        HeroSkill = this;
        SkillName1 = "IncreaseAutoAttackDamege";
        SkillName2 = "DecreaseAutoAtaackDelay";
        SkillName3 = "StunTime";
        SkillName4 = "CriticalMoney";
        SkillName5 = "CriticalDamage";

        CommonHeroSkill EA = new CommonHeroSkill(SkillName1, 5.00f, 1, 15, 5, true);
        CommonHeroSkill EA2 = new CommonHeroSkill(SkillName2, 0.1f, 0.05f, 15, 5, false);
        CommonHeroSkill EA3 = new CommonHeroSkill(SkillName3, 1.00f, 0.05f, 15, 5, false);
        CommonHeroSkill EA4 = new CommonHeroSkill(SkillName4, 2.00f, 0.10f, 15, 5, false);
        CommonHeroSkill EA5 = new CommonHeroSkill(SkillName5, 2.00f, 0.10f, 15, 5, false);

        HeroSkillList.Add(EA);
        HeroSkillList.Add(EA2);
        HeroSkillList.Add(EA3);
        HeroSkillList.Add(EA4);
        HeroSkillList.Add(EA5);
    }

    //SkillName 순
    //0>IncreaseAutoDamage_OneTurn 
    //1>DecreaseAutoAttackDelay
    //2>StunTime
    //3>CretialMoney
    //4>Cretial   


    public void upgradeSkill(int ListIndex)
    {//업그레이드 하려는 스킬의 인덱스
        long cost = this.HeroSkillList[ListIndex].cCostForUpgrade;
        // The cost is read before the check and negated, so checkMoney and changeMoney see the
        // same amount, and nothing changes if the check fails. Growth here is additive: a skill
        // with stat 5, rate 1, cost 15 and cost step 5 ends at stat 6 and cost 20, one level
        // higher.
        if (InsCommon.Ins.checkMoney(-cost))
        {
            Debug.Log("Upgrade Skill" + ListIndex) ;
            InsCommon.Ins.changeMoney(-cost);
            this.HeroSkillList[ListIndex].sSkillStat = HeroSkillList[ListIndex].sSkillStat + HeroSkillList[ListIndex].uUpgradeRateOfSkill;
            this.HeroSkillList[ListIndex].cCostForUpgrade = HeroSkillList[ListIndex].cCostForUpgrade + HeroSkillList[ListIndex].aAdditionalRateOfCost; ;
            this.HeroSkillList[ListIndex].sSkillLevel = HeroSkillList[ListIndex].sSkillLevel + 1;
        }
    }

    public List<CommonHeroSkill> getSkillList()
    {
        return HeroSkillList;
    }

    public int getSkillLevel(int ListIndex)
    {
        return HeroSkillList[ListIndex].sSkillLevel;
    }

    /// <summary>
    /// Ignores any target level and always adds exactly one.
    /// </summary>
    public void setSkillLevel(int ListIndex)
    {
        this.HeroSkillList[ListIndex].sSkillLevel = this.HeroSkillList[ListIndex].sSkillLevel + 1;
    }

    public float getSkillStat(int ListIndex)
    {
        return HeroSkillList[ListIndex].sSkillStat;
    }

    public void setSkillStat(int ListIndex, float input)
    {
        this.HeroSkillList[ListIndex].sSkillStat = input;
    }

    public float getUpgradeRateOfSkill(int ListIndex)
    {
        return HeroSkillList[ListIndex].uUpgradeRateOfSkill;
    }

    public int getCostForSkillUpgrade(int ListIndex)
    {
        return HeroSkillList[ListIndex].cCostForUpgrade;
    }

    public int getAdditionalRateofCost(int ListIndex)
    {
        return HeroSkillList[ListIndex].aAdditionalRateOfCost;
    }

    public bool getIsSkillEnable(int ListIndex)
    {
        return HeroSkillList[ListIndex].iIsSkillEnable;
    }

    public void setIsSkillEnable(int ListIndex, bool input)
    {
        this.HeroSkillList[ListIndex].iIsSkillEnable = input;
    }
}
