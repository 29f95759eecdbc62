/*
 * A short-lived area that sends setUnSkilledStun to each entering collider tagged P, then
 * deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class UnStunSkillBoxManager : MonoBehaviour {

    public UnStunSkillBoxManager()
    {
        
    }

    void OnEnable()
    {
        StartCoroutine("startStunSkill", InsMemberSkill.MemberSkill.getSkillContinuousTime(3));
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null && other.tag == "P")
        {
            other.SendMessage("setUnSkilledStun");
        }
    }
    IEnumerator startStunSkill(float input)
    {
        // Deactivates the box after a fixed 0.3 seconds.
        yield return new WaitForSeconds(0.3f);
        this.gameObject.SetActive(false);
    }
}
