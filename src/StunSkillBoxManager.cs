/*
 * A stun area that sends setStun to each entering collider tagged P, then deactivates itself once
 * the skill duration has passed.
 */
using UnityEngine;
using System.Collections;

public class StunSkillBoxManager : MonoBehaviour {

    public StunSkillBoxManager()
    {
        
    }

    void OnEnable()
    {
        StartCoroutine("startStunSkill", InsMemberSkill.MemberSkill.getSkillContinuousTime(3));
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other != null && other.tag=="P")
        {
            other.SendMessage("setStun");
        }
    }
    /// <summary>
    /// Waits the duration passed from OnEnable, then hides the box so a later enable restarts the
    /// timer.
    /// </summary>
    IEnumerator startStunSkill(float input)
    {
        yield return new WaitForSeconds(input);
        this.gameObject.SetActive(false);
    }
}
