/*
 * Builds a fixed set of achievement entries whenever an instance is constructed and keeps them in
 * a list that aAchieveList exposes. The constructor also stores the new instance in the static
 * AchievementIns, so the most recently constructed instance is the one other code reaches.
 * InsSaveData copies that reference when it refreshes.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InsAchievement : CommonAchievement
{
    List<CommonAchievement> AchievementList = new List<CommonAchievement>();
    /// <summary>
    /// Stays null until the first instance is built, and each later constructor call overwrites it.
    /// </summary>
    public static InsAchievement AchievementIns = null;

    public InsAchievement()
    {
        AchievementIns = this;

        CommonAchievement Achieve1 = new CommonAchievement(0, "WalkerKind", 3, 3,1,0, 0);
        CommonAchievement Achieve2 = new CommonAchievement(1, "TouchCount",1000,10,1,0, 1);
        CommonAchievement Achieve3 = new CommonAchievement(0, "MemberKind", 1,1,1, 0, 2);
        CommonAchievement Achieve4 = new CommonAchievement(0, "JewelCount", 20, 20,1, 0, 4);
        CommonAchievement Achieve5 = new CommonAchievement(1, "GainGoldCount",1000,10,1, 0, 4);
        CommonAchievement Achieve6 = new CommonAchievement(1, "DamageCount",100,5,1, 0, 5);
        CommonAchievement Achieve7 = new CommonAchievement(1, "SpendMoneyCount",500,8,1, 0, 6);
        CommonAchievement Achieve8 = new CommonAchievement(1, "KillMonsterCount",100,10,1, 0, 7);
        CommonAchievement Achieve9 = new CommonAchievement(0, "KillBossCount", 3, 3, 1, 0, 8);
        CommonAchievement Achieve10 = new CommonAchievement(0, "RebirthCount",1,1,1, 0, 9);
        CommonAchievement Achieve11 = new CommonAchievement(1, "KillBonusCount", 5, 3, 1, 0, 10);

     

        // The order of these Add calls sets each entry's position in the list, and the getter
        // returns the list in that order.
        AchievementList.Add(Achieve1);
        AchievementList.Add(Achieve2);
        AchievementList.Add(Achieve3);
        AchievementList.Add(Achieve4);
        AchievementList.Add(Achieve5);
        AchievementList.Add(Achieve6);
        AchievementList.Add(Achieve7);
        AchievementList.Add(Achieve8);
        AchievementList.Add(Achieve9);
        AchievementList.Add(Achieve11);
    }

    /// <summary>
    /// Returns the live list rather than a copy, so a caller that adds or removes entries changes
    /// this instance's state.
    /// </summary>
    public List<CommonAchievement> aAchieveList {
        get
        {
            return AchievementList;
        }
    }
}
