/*
 * Builds the member tab. Awake fills the hero row from InsCommon values, then clones the Member
 * template once per entry in aGetSkillList, stacking the clones downward and giving each a rising
 * lock threshold and an indexed icon path. ContentList indexes match aGetSkillList indexes, and
 * the refresh and unlock methods rely on that. OnEnable refreshes every row and collapses their
 * multi-buy buttons.
 */
using System.Collections.Generic;
using UnityEngine;

public class MemberTabManager : MonoBehaviour
{
    public static MemberTabManager InsMemberTab;

    public GameObject Hero;
    public GameObject Member;
    public GameObject ContentBox;

    /// <summary>
    /// Clones kept in creation order, so ContentList[i] always belongs to aGetSkillList[i].
    /// </summary>
    private List<GameObject> ContentList = new List<GameObject>();

    /// <summary>
    /// Lock threshold for the next clone; it grows by 400 per clone, giving 400, 800, 1200, 1600
    /// for four entries.
    /// </summary>
    private int LockLimitNum = 400;

    /// <summary>
    /// Vertical step per row; clone n, counting from 0, sits (n+1) * -50 from the template, so the
    /// third sits at -150.
    /// </summary>
    private float AddPos = -50.0f;

    private void Awake()
    {
        // Static handle that other scripts use to reach this tab; a later Awake would overwrite
        // it.
        InsMemberTab = this;

        string tempSpt = InsCommon.Ins.dDamagePerClick.ToString();

        Hero.GetComponent<HeroContentManager>().setName("한가온  -   진행 담당", tempSpt, InsCommon.Ins.lLv, InsCommon.Ins.uUpgradeRate, InsCommon.Ins.cCost);
 
        for(int i = 0; i < InsMemberSkill.MemberSkill.aGetSkillList.Count; i++)
        {
            GameObject tempContent = Instantiate(Member, Member.transform.position, Quaternion.identity) as GameObject;

            float DefaultPos = 0.0f;

            // Uses the count before this clone is added, so icon paths run Member0, Member1 and so
            // on.
            string spritePath = ("5.Image/MemberImage/Member" + ContentList.Count.ToString());

            DefaultPos = (ContentList.Count + 1) * AddPos;

            // SetParent keeps the world position by default, so the offset below is applied in
            // world space.
            tempContent.transform.SetParent(ContentBox.transform);

            tempContent.transform.position = new Vector3(tempContent.transform.position.x, tempContent.transform.position.y + DefaultPos, tempContent.transform.position.z);

            // Reapplies the template's scale after reparenting.
            tempContent.transform.localScale = Member.transform.localScale;

            tempContent.GetComponent<MemberContentManager>().setLock(LockLimitNum);
            tempContent.GetComponent<MemberContentManager>().setIcon(spritePath);

            LockLimitNum += 400;

            ContentList.Add(tempContent);
        }

        // These fixed assignments need at least four skill entries; with fewer the indexing
        // throws.
        ContentList[0].GetComponent<MemberContentManager>().setContent("윤나래  -  사은품 담당", InsMemberSkill.MemberSkill.aGetSkillList[0]);
        ContentList[0].GetComponent<MemberContentManager>().setDescription("행사범위 증가");

        ContentList[1].GetComponent<MemberContentManager>().setContent("서다온  -  사용법 담당", InsMemberSkill.MemberSkill.aGetSkillList[1]);
        ContentList[1].GetComponent<MemberContentManager>().setDescription("행인속도 감소");

        ContentList[2].GetComponent<MemberContentManager>().setContent("장라온  -  리액션 담당", InsMemberSkill.MemberSkill.aGetSkillList[2]);
        ContentList[2].GetComponent<MemberContentManager>().setDescription("일정범위 행사");

        ContentList[3].GetComponent<MemberContentManager>().setContent("오마루  -  아재 담당", InsMemberSkill.MemberSkill.aGetSkillList[3]);
        ContentList[3].GetComponent<MemberContentManager>().setDescription("행인 잠시 멈춤");
    }

    private void  OnEnable()
    {
        checkEveryContentCanUpgradeOrNot();
        closeMultiTenHundButton();
    }

    public void checkEveryContentCanUpgradeOrNot()
    {
        Hero.GetComponent<HeroContentManager>().refreshHeroContent();

        for (int i = 0; i < ContentList.Count; i++)
        {
            // Only unlocks rows; a false flag never relocks a row here.
            if (InsMemberSkill.MemberSkill.aGetSkillList[i].aIsSkillEnable)
            {
                enableMemberContentAbout(i);
            }

            // Every row is refreshed, whether or not its skill is enabled.
            ContentList[i].GetComponent<MemberContentManager>().setUpgradeContent();
            ContentList[i].GetComponent<MemberContentManager>().refreshContent();
        }
    }

    public void closeMultiTenHundButton()
    {
        Hero.GetComponent<HeroContentManager>().immediatelyDisableMultiTenHund();
        for (int i=0; i < ContentList.Count; i++)
        {
            ContentList[i].GetComponent<MemberContentManager>().immediatelyDisableMultiTenHund();
        }
    }

    public void enableMemberContentAbout(int Index)
    {
        // Setting the flag keeps the row unlocked on later refreshes.
        InsMemberSkill.MemberSkill.aGetSkillList[Index].aIsSkillEnable = true;
        ContentList[Index].GetComponent<MemberContentManager>().UnlockButton();

        // Enables the matching skill button, using the same index.
        MemberSkillManager.InsMemberSkillButton.enableSKillButton(Index);
    }
}
