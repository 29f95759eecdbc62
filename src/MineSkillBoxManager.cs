using UnityEngine;
using System.Collections;

//세번째 맴버 스킬 지뢰. 닿은 행인에게 행사력 x 스킬 수치 만큼 행사하고, 스킬 시간이 지나면 사라짐
public class MineSkillBoxManager : MonoBehaviour {

    void OnEnable()
    {
        StartCoroutine("startMineSkill", InsMemberSkill.MemberSkill.getSkillContinuousTime(2));
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null && other.tag == "P")
        {
            other.GetComponent<People>().mineHitWalker(Mathf.RoundToInt(InsCommon.Ins.dDamagePerClick * InsMemberSkill.MemberSkill.getSkillStat(2)));
        }
    }

    IEnumerator startMineSkill(float input)
    {
        yield return new WaitForSeconds(input);
        Destroy(this.gameObject);
    }
}
