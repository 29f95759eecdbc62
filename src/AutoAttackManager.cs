/*
 * Runs a repeating coroutine that damages a target's People component at a fixed interval, reached
 * through the static AutoAttack instance set in Awake. startAutoAttack stores the target, and
 * updateAutoAttack later restarts the loop on that stored target. Each tick waits out scrolling,
 * then scales the base power by an item bonus and a jewel multiplier.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AutoAttackManager : MonoBehaviour
{
    public static AutoAttackManager AutoAttack;

    long AutoAttackPower;
    bool IsAutoAttack = true;
    float AttackSpeed = 0.05f;
    GameObject AttackTarget;

    void Awake()
    {
        AutoAttack = this;
        // Base power is read once here; every tick starts from this stored value.
        AutoAttackPower = InsCommon.Ins.dDamagePerClick;
    }


    public float aAutoAttackSpeed
    {
        get
        {
            return AttackSpeed;
        }
        set
        {
            AttackSpeed = value;
        }
    }



    public bool getIsAutoAttack()
    {
        return IsAutoAttack;
    }
    public void setIsAutoAttack(bool input)
    {
        IsAutoAttack = input;
    }

    public void startAutoAttack(GameObject item)
    {
        AttackTarget = item;
        // The string overload is used so StopCoroutine("attackWalker") can stop it by name.
        StartCoroutine("attackWalker", item);

    }
    public void stopAutoAttack()
    {

        StopCoroutine("attackWalker");
    }

    public void updateAutoAttack()
    {

        // Stopping first keeps two attack loops from running at once.
        StopCoroutine("attackWalker");
        IsAutoAttack = false;

        StartCoroutine("attackWalker", AttackTarget);
        IsAutoAttack = true;

    }

    IEnumerator attackWalker(GameObject item)
    {
        while (true)
        {
            long AttackDamage = AutoAttackPower;
            float TMPAttackSpeed = AttackSpeed;

            while (ButtonManager.IsOnScroll)
            {
                yield return 0;
            }

            if (InsItem.ItemIns.getItemPatternEnable(11))
            {
                // Adds a fraction of the damage, e.g. 100 with stat 0.5 becomes 150.
                AttackDamage = (long)Mathf.Round(AttackDamage + AttackDamage * InsItem.ItemIns.getItemStatOfPattern(11));
            }

            if (InsJewelSkilll.JewelSkill.getIsSkillEnable(0))
            {
                // Multiplies instead, e.g. 150 with stat 2 becomes 300.
                AttackDamage = (long)Mathf.Round(AttackDamage * InsJewelSkilll.JewelSkill.getSkillStat(0));
            }

            item.GetComponent<People>().autoHitWalker(AttackDamage);

            // The interval was copied at the start of the tick, so a speed change takes effect on
            // the next wait.
            yield return new WaitForSeconds(TMPAttackSpeed);
        }
    }

    public void tmpButtonclick()
    {
        // Acts as a toggle: restarts on the stored target when off, stops when on.
        if (!IsAutoAttack)
        {
            updateAutoAttack();
        }
        else if (IsAutoAttack)
        {
            stopAutoAttack();
            setIsAutoAttack(false);
        }

    }
}
