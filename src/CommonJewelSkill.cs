/*
 * A serializable record for one jewel-bought skill: name, duration, stat value, level, jewel cost,
 * enabled flag and a pattern number. Constructors set level 1, and only the longer one sets the
 * flag and pattern. JewelSkillManager reads ContinueTime as the active duration in seconds,
 * deducts CostForSKill from the jewel total and sets the enabled flag only while the skill runs.
 */
using UnityEngine;

[System.Serializable]
public class CommonJewelSkill
{
	//젬 스킬
	//스킬
	//이름, 수치, 강화단계, 비용
	public CommonJewelSkill()
	{
	}

	/// <summary>
	/// The enabled flag stays false and JewelPattern stays 0.
	/// </summary>
	public CommonJewelSkill(string sSkillName, float cContinueTime, float sSkillStat,  int cCostForSkill)
	{
		this.SkillName = sSkillName;
		this.SkillStat = sSkillStat;
		this.ContinueTime = cContinueTime;
		this.CostForSKill = cCostForSkill;

		this.SkillLV = 1;
	}

	public CommonJewelSkill(string sSkillName,float cContinueTime, float sSkillStat, int cCostForSKill
		, bool iIsSkillEnable, int jJewelPattern)
	{
		this.SkillLV = 1;
		this.SkillName = sSkillName;
		this.ContinueTime = cContinueTime;
		this.SkillStat = sSkillStat;
		this.CostForSKill = cCostForSKill;
		this.IsSkillEnable = iIsSkillEnable;
		this.JewelPattern = jJewelPattern;
	}

	string SkillName;

	bool IsSkillEnable;
	int SkillLV;
	/// <summary>
	/// Seconds the skill stays active; JewelSkillManager counts it down in 0.1-second steps.
	/// </summary>
	float ContinueTime;
	float SkillStat;

	/// <summary>
	/// Jewel price of one use, subtracted in JewelSkillManager.startJewelSkillIndexOf.
	/// </summary>
	int  CostForSKill;

	int JewelPattern;

	public string sSkillName
	{
		get{
			return SkillName;
		}
		set{
			SkillName = value;
		}
	}

    public float sSkillStat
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
	/// <summary>
	/// Read again on every step of the timer loop, so a change during a run changes how long that
	/// run lasts.
	/// </summary>
	public float cContinueTime
    {
        get
        {
            return ContinueTime;
        }
        set
        {
            ContinueTime = value;
        }
    }
    public int sSkillLevel
    {
        get
        {
            return SkillLV;
        }
        set
        {
            SkillLV = value;
        }
    }

	public int cCostForSKill
    {
		get {
			return CostForSKill;
		}
		set {
			CostForSKill = value;
		}
	}

	public bool iIsSkillEnable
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

	public int aJewelPattern
    {
		get {
			return JewelPattern;
		}
		set {
			JewelPattern = value;
		}
	}



}
