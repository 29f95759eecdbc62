/*
 * Serves as a one-tap hitbox that lives for 0.02 s after being enabled and damages any tagged
 * walker it touches in that time. For "P" and "K" tags, OnTriggerEnter2D computes damage through
 * calculateAttackPower on each hit, adds a boss bonus and passes the value and the critical flag
 * to the walker. The "B" and "Drunken" tags receive a hit with no damage value. The die coroutine
 * resets the flag and releases the object with DestroyAPS.
 */
using UnityEngine;
using System.Collections;

public class TouchBoxManager : MonoBehaviour {
    PoolingSystem InsPoolingSystem;

    float rand;
    float Probability;

    long TmpAttackPower;
    bool IsCritical;
    /// <summary>
    /// Base critical chance of 10%, applied as 100 out of 1000.
    /// </summary>
    float CriticalPercent = 0.1f;
    public TouchBoxManager()
    {
        
        
    }
    void OnEnable()
    {
        StartCoroutine("die");
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            if (other.tag == "P"||other.tag == "K")
            {
                calculateAttackPower();
                GameObject TmpWalker = other.gameObject;
                // Each hit on these tags adds one to achievement index 1.
                InsAchievement.AchievementIns.aAchieveList[1].addCurrentAchieve(1);
                long TmpValue = TmpAttackPower;
                // Boss walkers also take the pattern 16 bonus: 200 damage with a stat of 0.5
                // becomes 300.
                if(other.gameObject.GetComponent<People>().getImBoss()==true&&InsItem.ItemIns.getItemPatternEnable(16))
                {
                    TmpValue = (long)(Mathf.Round(TmpValue + TmpValue * InsItem.ItemIns.getItemStatOfPattern(16)));
                }
                other.gameObject.GetComponent<People>().hitWalker(TmpValue, IsCritical);
                // calculateAttackPower only ever sets IsCritical to true, so it is cleared after
                // each hit to keep the next hit from inheriting it.
                IsCritical = false;
                
            }
           

        }
        if (other != null )
        {
            if (other.tag == "B")
            {
                other.GetComponent<Special99>().hitWalker();
            }
        }
        if (other != null)
        {
            if (other.tag == "Drunken")
            {
                other.GetComponent<DrunkenPeople>().hitWalker();
            }
        }

    }

    /// <summary>
    /// Builds the damage in order: base per-click damage, then the pattern 11 boost, then a
    /// possible critical, then jewel skill 0 as a multiplier. For base 100, a pattern 11 stat of
    /// 0.5 gives 150; a critical with a pattern 1 stat of 1.0 adds 150 for 300; a skill stat of 2
    /// makes it 600.
    /// </summary>
    public void calculateAttackPower()
    {
        TmpAttackPower = InsCommon.Ins.dDamagePerClick;
        Probability = 1000;
        rand = UnityEngine.Random.Range(0, Probability);

        if (InsItem.ItemIns.getItemPatternEnable(11))
        {
            TmpAttackPower = (long)(Mathf.Round(TmpAttackPower + TmpAttackPower * InsItem.ItemIns.getItemStatOfPattern(11)));
        }
        // The critical threshold out of 1000 is 100 by default, plus 1000 times the pattern 17
        // stat: 0.05 adds 50, for a 15% chance. Criticals happen only when pattern 1 is enabled.
        int TmpProbabilityCriticalPercent = (int)(Probability * CriticalPercent);
        if(InsItem.ItemIns.getItemPatternEnable(17))
        {
            TmpProbabilityCriticalPercent = (int) (TmpProbabilityCriticalPercent + Probability * InsItem.ItemIns.getItemStatOfPattern(17));
        }
        if (rand < TmpProbabilityCriticalPercent && InsItem.ItemIns.getItemPatternEnable(1))
        {
            IsCritical = true;
            TmpAttackPower = TmpAttackPower + (long) (Mathf.Round(TmpAttackPower * InsItem.ItemIns.getItemStatOfPattern(1)));

        }
        else
        {
        }
        if(InsJewelSkilll.JewelSkill.getIsSkillEnable(0))
        {
            TmpAttackPower = (long)Mathf.Round(TmpAttackPower * InsJewelSkilll.JewelSkill.getSkillStat(0));
        }
    }

    IEnumerator die()
    {
        yield return new WaitForSeconds(0.02f);
        IsCritical = false;
        gameObject.DestroyAPS();
    }
}
