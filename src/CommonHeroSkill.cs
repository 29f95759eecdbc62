/*
 * A serializable record for one hero skill, holding its name, stat value, level, upgrade rate,
 * upgrade cost, cost increment and enabled flag. The filled constructors differ only in how many
 * of these they set, and each of them starts the level at 1. Every property is a plain get/set
 * pass-through with no range checks, so any rule on level or cost has to be kept by callers.
 */
using UnityEngine;

[System.Serializable]
public class CommonHeroSkill {
	string SkillName;

	bool IsSkillEnable;

	float SkillStat;

	float UpgradeRateOfSkill;

	int CostForUpgrade;
	int AdditionalRateOfCost;

	int SkillLV;

	/// <summary>
	/// Leaves every field at its default, so SkillLV is 0 here, not the 1 the other constructors
	/// give.
	/// </summary>
	public CommonHeroSkill()
	{
	}

	/// <summary>
	/// Upgrade rate and cost increment stay 0 and the skill starts disabled.
	/// </summary>
	public CommonHeroSkill(string sSkillName, float sSkillStat, int cCostForUpgrade)
	{
		this.SkillName = sSkillName;
		this.SkillStat = sSkillStat;
		this.CostForUpgrade = cCostForUpgrade;

		this.SkillLV = 1;
	}

	public CommonHeroSkill(string sSkillName, float sSkillStat, float uUpgradeRateOfSkill, int cCostForUpgrade, int aAdditionalRateOfCost )
	{
		this.SkillLV = 1;
		this.SkillName = sSkillName;
		this.SkillStat = sSkillStat;
		this.CostForUpgrade = cCostForUpgrade;
		this.UpgradeRateOfSkill = uUpgradeRateOfSkill;
		this.AdditionalRateOfCost = aAdditionalRateOfCost;
	}

	/// <summary>
	/// Same as the five-argument form but also sets the enabled flag; the flag is left false there.
	/// </summary>
	public CommonHeroSkill(string sSkillName, float sSkillStat, float uUpgradeRateOfSkill, int cCostForUpgrade, int aAdditionalRateOfCost,
		bool iIsSkillEnable)
	{
		this.SkillLV = 1;
		this.SkillName = sSkillName;
		this.SkillStat = sSkillStat;
		this.CostForUpgrade = cCostForUpgrade;
		this.UpgradeRateOfSkill = uUpgradeRateOfSkill;
		this.AdditionalRateOfCost = aAdditionalRateOfCost;
		this.IsSkillEnable = iIsSkillEnable;
	}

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
		get{
			return SkillStat;
		}
		set{
			SkillStat = value;
		}
	}

	public int sSkillLevel
	{
		get{
			return SkillLV;
		}
		set{
			SkillLV = value;
		}
	}

	public float uUpgradeRateOfSkill
	{
		get {
			return UpgradeRateOfSkill;
		}
		set {
			UpgradeRateOfSkill = value;
		}
	}

	public int cCostForUpgrade
	{
		get {
			return CostForUpgrade;
		}
		set {
			CostForUpgrade = value;
		}
	}

	public int aAdditionalRateOfCost
	{
		get {
			return AdditionalRateOfCost;
		}
		set {
			AdditionalRateOfCost = value;
		}
	}

	public bool iIsSkillEnable
	{
		get {
			return IsSkillEnable;
		}
		set {
			IsSkillEnable = value;
		}



    }


}
