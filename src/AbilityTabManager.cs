/*
 * Holds five ability rows bound to hero skill indices 0 to 4 and keeps the live instance in the
 * static InsAbilityTab. Awake fills each row with level 1 plus the stat, upgrade rate and cost
 * read from InsHeroSkill. Every OnEnable, and any outside call to
 * checkEveryContentCanUpgradeOrNot, re-evaluates each row's lock and button state.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityTabManager : MonoBehaviour
{

    public static AbilityTabManager InsAbilityTab;

    public GameObject AutoAttackPower;
    public GameObject AutoAttackDelay;
    public GameObject StunTime;
    public GameObject CriticalReward;
    public GameObject CriticalDamage;

    private void Awake()
    {
        InsAbilityTab = this;
        // Unity runs Awake before the first OnEnable, so the labels are filled before the first
        // state check.
        AutoAttackPower.GetComponent<AbilityContentManager>().setName(1, InsHeroSkill.HeroSkill.getSkillStat(0), InsHeroSkill.HeroSkill.getUpgradeRateOfSkill(0), InsHeroSkill.HeroSkill.getCostForSkillUpgrade(0));
        AutoAttackDelay.GetComponent<AbilityContentManager>().setName(1, InsHeroSkill.HeroSkill.getSkillStat(1), InsHeroSkill.HeroSkill.getUpgradeRateOfSkill(1), InsHeroSkill.HeroSkill.getCostForSkillUpgrade(1));
        StunTime.GetComponent<AbilityContentManager>().setName(1, InsHeroSkill.HeroSkill.getSkillStat(2), InsHeroSkill.HeroSkill.getUpgradeRateOfSkill(2), InsHeroSkill.HeroSkill.getCostForSkillUpgrade(2));
        CriticalReward.GetComponent<AbilityContentManager>().setName(1, InsHeroSkill.HeroSkill.getSkillStat(3), InsHeroSkill.HeroSkill.getUpgradeRateOfSkill(3), InsHeroSkill.HeroSkill.getCostForSkillUpgrade(3));
        CriticalDamage.GetComponent<AbilityContentManager>().setName(1, InsHeroSkill.HeroSkill.getSkillStat(4), InsHeroSkill.HeroSkill.getUpgradeRateOfSkill(4), InsHeroSkill.HeroSkill.getCostForSkillUpgrade(4));
    }

    private void OnEnable()
    {
        checkEveryContentCanUpgradeOrNot();
    }
    public void checkEveryContentCanUpgradeOrNot()
    {
        // Each row's index must match the one it was given in Awake, or its button would be judged
        // by a different skill's cost.
        AutoAttackPower.GetComponent<AbilityContentManager>().checkUpgradePossibility(0);
        AutoAttackDelay.GetComponent<AbilityContentManager>().checkUpgradePossibility(1);
        StunTime.GetComponent<AbilityContentManager>().checkUpgradePossibility(2);
        CriticalReward.GetComponent<AbilityContentManager>().checkUpgradePossibility(3);
        CriticalDamage.GetComponent<AbilityContentManager>().checkUpgradePossibility(4);
    }

}
