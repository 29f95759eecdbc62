/*
 * Defines the five jewel skills as CommonJewelSkill entries with matching icon paths and gives
 * index-based access to their fields. Construction builds both lists and points the static
 * JewelSkill at the new instance. Callers address skills by list position, so the two lists must
 * stay aligned.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InsJewelSkilll : CommonJewelSkill
{
    /// <summary>
    /// Created when the class is first used and replaced by every later construction.
    /// </summary>
    public static InsJewelSkilll JewelSkill = new InsJewelSkilll();

    private string Skillname0;
    private string Skillname1;
    private string Skillname2;
    private string Skillname3;
    private string Skillname4;
    private List<CommonJewelSkill> JewelSkillList = new List<CommonJewelSkill>();
    private List<string> ImagePath = new List<string>();

    public InsJewelSkilll()
    {
        JewelSkill = this;
        Skillname0 = "15초간 행사력 2배 증가";
        Skillname1 = "15초간 행사범위 4배 증가";
        Skillname2 = "1보석을 1메달로 교환";
        Skillname3 = "20초간 들어오는 돈 10배";
        Skillname4 = "24초간 자동공격";

        // Icon paths are added in the same order as the skills below, so ImagePath[k] belongs to
        // JewelSkillList[k].
        ImagePath.Add("5.Image/UI/Jewel/0");
        ImagePath.Add("5.Image/UI/Jewel/1");
        ImagePath.Add("5.Image/UI/Jewel/3");
        ImagePath.Add("5.Image/UI/Jewel/4");
        ImagePath.Add("5.Image/UI/Jewel/2");

        CommonJewelSkill EA = new CommonJewelSkill(Skillname0, 15.0f, 2.00f, 1, false,0);
        CommonJewelSkill EA1 = new CommonJewelSkill(Skillname1, 15.0f, 4.00f, 1, false,0);
        CommonJewelSkill EA2 = new CommonJewelSkill(Skillname2, 0.0f, 1.0f, 1, false,1);
        CommonJewelSkill EA3 = new CommonJewelSkill(Skillname3, 20.0f, 10.0f, 1, false,0);
        CommonJewelSkill EA4 = new CommonJewelSkill(Skillname4, 24.0f, 1.0f, 1, false,0);

        // The list order differs from the name order: index 2 holds the Skillname3 entry, index 3
        // holds Skillname4 and index 4 holds Skillname2. Index-based callers must therefore use
        // list positions, not name suffixes.
        JewelSkillList.Add(EA);
        JewelSkillList.Add(EA1);
        JewelSkillList.Add(EA3);
        JewelSkillList.Add(EA4);
        JewelSkillList.Add(EA2);
    }

    /// <summary>
    /// Returns the same live list as getSkillList(); neither makes a copy.
    /// </summary>
    public List<CommonJewelSkill> agetSkillList
    {
        get { return JewelSkillList; }
    }
    public List<CommonJewelSkill> getSkillList()
    {
        return JewelSkillList;
    }

    public List<string> getIconPathList
    {
        get { return ImagePath; }
    }

    public int getSkillLevel(int ListIndex)
    {
        return JewelSkillList[ListIndex].sSkillLevel;
    }

    /// <summary>
    /// Adds exactly one level on each call, with no cost or limit check.
    /// </summary>
    public void setSkillLevel(int ListIndex)
    {
        this.JewelSkillList[ListIndex].sSkillLevel++;
    }

    public float getSkillContinueTime(int Listindex)
    {
        return JewelSkillList[Listindex].cContinueTime;
    }

    public void setSKillContinueTime(int Listindex, float input)
    {
        this.JewelSkillList[Listindex].cContinueTime = input;
    }
    
    public float getSkillStat(int ListIndex)
    {
        return JewelSkillList[ListIndex].sSkillStat;
    }

    public void setSkillStat(int ListIndex, float input)
    {
        this.JewelSkillList[ListIndex].sSkillStat = input;
    }

    public int getCostForSkill(int ListIndex)
    {
        return JewelSkillList[ListIndex].cCostForSKill;
    }

    public bool getIsSkillEnable(int ListIndex)
    {
        return JewelSkillList[ListIndex].iIsSkillEnable;
    }

    public void setIsSkillEnable(int ListIndex, bool input)
    {
        this.JewelSkillList[ListIndex].iIsSkillEnable = input;
    }
}
