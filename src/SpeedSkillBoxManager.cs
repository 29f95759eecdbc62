/*
 * Slows each walker tagged P that enters the box for the duration of member skill 1, then switches
 * itself off. OnDisable gives every listed walker its speed back and empties the list, so the
 * restore runs however the box is turned off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//두번째 맴버 스킬 박스. 닿은 행인을 스킬 시간 동안 느리게 하고, 꺼질 때 속도를 돌려줌
public class SpeedSkillBoxManager : MonoBehaviour {

    /// <summary>
    /// A walker that enters twice is listed twice and restored twice.
    /// </summary>
    List<People> SlowedWalkerList = new List<People>();

    void OnEnable()
    {
        StartCoroutine("startSpeedSkill", InsMemberSkill.MemberSkill.getSkillContinuousTime(1));
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null && other.tag == "P")
        {
            float SlowRate = InsMemberSkill.MemberSkill.getSkillStat(1);
            if (InsItem.ItemIns.getItemPatternEnable(7))
            {
                // Item pattern 7 lowers the slow rate by its stat as a fraction: rate 0.5 with
                // stat 0.2 gives 0.5 - 0.1 = 0.4.
                SlowRate = SlowRate - SlowRate * InsItem.ItemIns.getItemStatOfPattern(7);
            }
            other.GetComponent<People>().setSkilledSpeed(SlowRate);
            SlowedWalkerList.Add(other.GetComponent<People>());
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < SlowedWalkerList.Count; i++)
        {
            SlowedWalkerList[i].setUnSkilledSpeed();
        }
        SlowedWalkerList.Clear();
    }

    IEnumerator startSpeedSkill(float input)
    {
        yield return new WaitForSeconds(input);
        this.gameObject.SetActive(false);
    }
}
