/*
 * A serializable record for one member skill, holding name, level, maximum level, stat value,
 * active duration, upgrade rate, upgrade cost, cost increment and cooldown. Its fields are public
 * and also exposed again through a-prefixed properties, so both ways read and write the same
 * storage. Constructors start at level 1 and disabled. UpdateFromSpreadSheet then refreshes the
 * table-driven values, such as InsMemberSkill.AfterLoad does after a load.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


[System.Serializable]
public class CommonMemberSkill
{

    //어벤던서 스킬
    // 이름, 레벨, 수치, 유지시간, 업그레이드 비율 , 비용, 비용 업 비율.

    public string Name;

    public int LV;
    public int MaxLV;
    public bool IsSkillEnable;

    public float SkillStat;
    public  float ContinuousTimeForSkill;

    public float UpgradeRateOfSkill;

    /// <summary>
    /// A long, so cost can grow past the int range.
    /// </summary>
    public long CostForUpgrade;
    public float AdditionalRateOfCost;

    public float CoolTime;

    public CommonMemberSkill() { }
    /// <summary>
    /// MaxLV and CoolTime are not set and stay 0.
    /// </summary>
    public CommonMemberSkill(string Sname, float DsStat, float Ctime, float Urate, long Cost, float Crate)
    {
        this.Name = Sname;
        this.LV = 1;

        this.SkillStat = DsStat;

        this.ContinuousTimeForSkill = Ctime;

        this.UpgradeRateOfSkill = Urate;

        this.CostForUpgrade = Cost;
        this.AdditionalRateOfCost = Crate;
        this.IsSkillEnable = false;
    }

    /// <summary>
    /// CoolTime starts at 0; InsMemberSkill sets its real value through aCoolTime right after
    /// construction.
    /// </summary>
    public CommonMemberSkill(string Sname, int aMaxLV, float DsStat, float Ctime, float Urate, long Cost, float Crate)
    {
        this.Name = Sname;
        this.LV = 1;
        this.MaxLV = aMaxLV;

        this.SkillStat = DsStat;

        this.ContinuousTimeForSkill = Ctime;

        this.UpgradeRateOfSkill = Urate;

        this.CostForUpgrade = Cost;
        this.AdditionalRateOfCost = Crate;
        this.CoolTime = 0.0f;
        this.IsSkillEnable = false;
    }

    /// <summary>
    /// Replaces name, maximum level, stat, upgrade rate, cost increment and cooldown, but keeps LV,
    /// ContinuousTimeForSkill, CostForUpgrade and IsSkillEnable, so level, duration, current price
    /// and unlock state survive a refresh.
    /// </summary>
    public void UpdateFromSpreadSheet(string bName, int bMaxLV,float bStat, float bUrate, float bAddCost,float bCool)
    {
        this.Name = bName;
        this.MaxLV = bMaxLV;
        this.SkillStat = bStat;
        this.UpgradeRateOfSkill = bUrate;
        this.AdditionalRateOfCost = bAddCost;
        this.CoolTime = bCool;
    }


    public string aName
    {
        set
        {
            Name = value;
        }
        get
        {
            return Name;
        }
    }

    /// <summary>
    /// No clamp to MaxLV; callers must keep LV within it.
    /// </summary>
    public int aLV
    {
        get
        {
            return LV;
        }
        set
        {
            LV = value;
        }
    }

    public int aMaxLV
    {
        get
        {
            return MaxLV;
        }
        set
        {
            MaxLV = value;
        }
    }
    public bool aIsSkillEnable
    {
        get
        {
            return IsSkillEnable;
        }
        set
        {
            IsSkillEnable = value;
        }
    }
    public float aSkillStat
    {
        get
        {
            return SkillStat;
        }
        set
        {
            SkillStat = value;
        }

    }

    public float aContinuousTimeForSkill
    {
        get
        {
            return ContinuousTimeForSkill;
        }
        set
        {
            ContinuousTimeForSkill = value;
        }
    }

    public float aUpgradeRateOfSkill
    {
        get
        {
            return UpgradeRateOfSkill;
        }
        set
        {
            UpgradeRateOfSkill = value;
        }
    }

    public long aCostForUpgrade
    {
        get
        {
            return CostForUpgrade;
        }
        set
        {
            CostForUpgrade = value;
        }
    }
    public float aAdditionalRateOfCost
    {
        get
        {
            return AdditionalRateOfCost;
        }
        set
        {
            AdditionalRateOfCost = value;
        }
    }

    public float aCoolTime
    {
        get
        {
            return CoolTime;
        }
        set
        {
            CoolTime = value;
        }
    }



}
