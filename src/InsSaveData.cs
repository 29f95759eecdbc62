/*
 * Gathers references to the current game-state singletons into one serializable container. The
 * constructor leaves every field null, so refreshSaveData must run before anything is saved.
 */
using UnityEngine;

[System.Serializable]
public class InsSaveData
{
    public InsCommon SaveCommon;
    public InsItem SaveItem;
    public InsJewelSkilll SaveJewel;
    public InsMemberSkill SaveMemberSKill;
    public InsHeroSkill SaveHeroSkill;
    public InsAutoGetMoney SaveAutoGetMoney;
    public InsAchievement SaveAchievement;
    public static InsSaveData SaveData = null;

    public InsSaveData()
    {
    }

    /// <summary>
    /// Any singleton that does not exist yet is stored here as null.
    /// </summary>
    public void refreshSaveData()
    {
        Debug.Log("RefreashData");
        SaveCommon = InsCommon.Ins;
        SaveItem = InsItem.ItemIns;
        SaveJewel = InsJewelSkilll.JewelSkill;
        SaveMemberSKill = InsMemberSkill.MemberSkill;
        SaveHeroSkill = InsHeroSkill.HeroSkill;
        SaveAutoGetMoney = InsAutoGetMoney.AutoGetMoneyIns;
        SaveAchievement = InsAchievement.AchievementIns;
    }

}
