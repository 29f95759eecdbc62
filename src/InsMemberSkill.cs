/*
 * Holds the shared list of four member skills built from DataManager table rows named
 * "Member1Skill" to "Member4Skill", together with the unlock count, a per-skill used flag and a
 * level limit. The static MemberSkill instance is made on first use of the class, so
 * DataManager.InsDataManager must already exist by then. After saved values are restored,
 * AfterLoad re-reads the table definitions and turns on the first NextUnlockMemberSkillIndex
 * skills and their buttons. Index-based getters read straight from the list, so any index outside
 * 0 to 3 throws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


[System.Serializable]
public class InsMemberSkill : CommonMemberSkill

{
    string SkillOneName;
    string SkillTwoName;
    string SkillThreeName;
    string SkillFourName;

    /// <summary>
    /// Count of unlocked skills; skills below this index count as unlocked in AfterLoad.
    /// </summary>
    int NextUnlockMemberSkillIndex;

    //관리대상 어벤던셔의 종류                

    int MemberEA = 4;
    List<CommonMemberSkill> MemberSkillList = new List<CommonMemberSkill>();
    
	/// <summary>
	/// Default level cap, changeable through aSkillLimitLV.
	/// </summary>
	int SkillLimitLV=400;

    /// <summary>
    /// One flag per skill, kept at the same length and order as MemberSkillList.
    /// </summary>
    List<bool> IsSkillUsed = new List<bool>();
    /// <summary>
    /// Runs once through the static initializer; assigning MemberSkill here makes the instance
    /// reachable while it is still being built.
    /// </summary>
    public  InsMemberSkill()
    {


        MemberSkill = this;

        // Counts from 1 so the row names read "Member1Skill" to "Member4Skill", while list
        // positions run 0 to 3.
        for (int i = 1; i <= MemberEA; i++)
        {
            string Name = "Member" + i + "Skill"; 
            string tSkillName = DataManager.InsDataManager.setGetMemberData(Name).SkillName;
            int tMaxLV = DataManager.InsDataManager.setGetMemberData(Name).LV;
            int tMaxMaxLV = DataManager.InsDataManager.setGetMemberData(Name).MaxLV;
            float tSkillStat = DataManager.InsDataManager.setGetMemberData(Name).Stat;
            long tCostForSKill = (long)DataManager.InsDataManager.setGetMemberData(Name).Cost;
            float tContinueTime = DataManager.InsDataManager.setGetMemberData(Name).ContinousTime;
            // The table's AdditionalTime column becomes the upgrade rate.
            float tUpgradeRateOfSkill = DataManager.InsDataManager.setGetMemberData(Name).AdditionalTime;
            float tAdditionalRateOfCost = DataManager.InsDataManager.setGetMemberData(Name).AdditionalCost;
            float tCoolTime= DataManager.InsDataManager.setGetMemberData(Name).CoolTIme;


            // The table's MaxLV goes in as the maximum level; the level itself starts at 1 in the
            // constructor.
            CommonMemberSkill MemberSkill = new CommonMemberSkill(tSkillName, tMaxMaxLV, tSkillStat, tContinueTime, tUpgradeRateOfSkill, tCostForSKill, tAdditionalRateOfCost);
                MemberSkill.aCoolTime = tCoolTime;
       
            MemberSkillList.Add(MemberSkill);
            IsSkillUsed.Add(false);
        }
    }


    /// <summary>
    /// Shared instance for the whole game; its initializer runs the constructor above.
    /// </summary>
    public static InsMemberSkill MemberSkill = new InsMemberSkill();


    /// <summary>
    /// Needs NextUnlockMemberSkillIndex already restored and
    /// MemberSkillManager.InsMemberSkillButton ready, because it enables buttons through it.
    /// </summary>
    public  void AfterLoad()
    {

        for(int i=0; i<MemberSkillList.Count; i++)
        {

            string Name = "Member" + (i + 1) + "Skill";
            string tSkillName = DataManager.InsDataManager.setGetMemberData(Name).SkillName;
            int tMaxMaxLV = DataManager.InsDataManager.setGetMemberData(Name).MaxLV;
            float tSkillStat = DataManager.InsDataManager.setGetMemberData(Name).Stat;
            float tUpgradeRateOfSkill = DataManager.InsDataManager.setGetMemberData(Name).AdditionalTime;
            float tAdditionalRateOfCost = DataManager.InsDataManager.setGetMemberData(Name).AdditionalCost;
            float tCoolTime = DataManager.InsDataManager.setGetMemberData(Name).CoolTIme;

            MemberSkillList[i].UpdateFromSpreadSheet(tSkillName, tMaxMaxLV, tSkillStat, tUpgradeRateOfSkill, tAdditionalRateOfCost,tCoolTime);
        }



        // Example: with NextUnlockMemberSkillIndex 2, skills 0 and 1 and their buttons are
        // enabled; a value above 4 throws on the list access.
        for (int i = 0; i < NextUnlockMemberSkillIndex; i++)
        {
            MemberSkillList[i].aIsSkillEnable = true;
            MemberSkillManager.InsMemberSkillButton.enableSKillButton(i);
        }
    }

/// <summary>
/// Returns the live list, so changes made through it change this instance.
/// </summary>
public  List<CommonMemberSkill>     aGetSkillList
    {
        get
            {
            return MemberSkillList;
            }
    }

    public string getName(int ListIndex)
    {
        return MemberSkillList[ListIndex].aName;
    }
    public bool getIsSkillEnable(int ListIndex)
    {
        return MemberSkillList[ListIndex].aIsSkillEnable;
    }

    public void setIsSkillEnable(int ListIndex, bool input)
    {
        MemberSkillList[ListIndex].aIsSkillEnable = input;
    }

    public int getSkillLevel(int ListIndex)
    {
        return MemberSkillList[ListIndex].aLV ;
    }
    public int getSkillMaxLV(int ListIndex)
    {
        return MemberSkillList[ListIndex].aMaxLV;
    }
    public float getSkillStat(int ListIndex)
    {
        return MemberSkillList[ListIndex].aSkillStat;
    }

    public float getSkillContinuousTime(int ListIndex)
    {
        return MemberSkillList[ListIndex].aContinuousTimeForSkill;
    }

    public float getUpgradeRateOfSkill(int ListIndex)
    {
        return MemberSkillList[ListIndex].aUpgradeRateOfSkill;
    }
    public long getCostForSkillUpgrade(int ListIndex)
    {
        return MemberSkillList[ListIndex].aCostForUpgrade;
    }

    public float getAdditionalRateofCost(int ListIndex)
    {
        return MemberSkillList[ListIndex].aAdditionalRateOfCost;
    }
    public float getSkillCoolTime(int ListIndex)
    {
        return MemberSkillList[ListIndex].aCoolTime;
    }

    public int aGetNextMemberSkillIndex
    {
        set
        {
            NextUnlockMemberSkillIndex = value;
        }
        get
        {
            return NextUnlockMemberSkillIndex;
        }

    }

    public int  aSkillLimitLV
    {
        get
        {
            return SkillLimitLV;
        }
        set
        {
            SkillLimitLV = value;
        }
    }

    public List<bool>  aIsSkillUsed
    {
        get
        {
            return IsSkillUsed;
        }
        // Replaces the whole list; the new one should hold one entry per skill.
        set
        {
            IsSkillUsed = value;
        }
    }
}
