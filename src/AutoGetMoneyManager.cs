/*
 * Owns the on-screen auto-income list: it builds page boxes and row objects, pages between the
 * boxes, and runs a loop that pays out income about once a second. Rows go into the most recently
 * created box, so a box must exist before its rows; only the first box starts visible and becomes
 * the scroll view's content. Each tick sums the base reward of every opened row, scales the sum by
 * a jewel skill when that skill is active, and adds it to the player's money. It then rechecks
 * every row's button, the member tab, the header texts and the achievement marker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AutoGetMoneyManager : MonoBehaviour
{

    /// <summary>
    /// This static instance is set in both the constructor and Awake, and other classes use it to
    /// reach this manager.
    /// </summary>
    public static AutoGetMoneyManager insAutoGetMoneyManager;

    public GameObject GetMoneyContent;
    public GameObject ContentBox;

    public GameObject GetMoneyTab;

    public GameObject GetMoneyScrollview;

    public TextMeshProUGUI CurrentTotalMoney;
    public TextMeshProUGUI ContentEAText;

    public Image Point;

    private List<GameObject> ContentBoxList = new List<GameObject>();
    private List<GameObject> GetMContentList = new List<GameObject>();

    /// <summary>
    /// This is the world-space vertical step applied for each row already created.
    /// </summary>
    private float AddPos = -50;

    /// <summary>
    /// Counts the rows unlocked through enableContent; the count text shows it every tick.
    /// </summary>
    private int EnableContentEA;
    private float Deltatime;
    private float IncreaseTime = 1.0f;
    /// <summary>
    /// Index in ContentBoxList of the box being shown; it starts at 0, the box that is left visible
    /// when created.
    /// </summary>
    private int CurrentContentBoxIndex;


    public AutoGetMoneyManager()
    {
        insAutoGetMoneyManager = this;
    }

    void Awake()
    {
        insAutoGetMoneyManager = this;
        ContentEAText.text = "0 / 89";
        // The payout loop starts in Awake, before any row may exist; with an empty list a tick
        // pays zero.
        startGetMoneyCoroutine();

    }

    void Start()
    {

    }
    public void startGetMoneyCoroutine()
    {
        StartCoroutine(TimeTikTokCoroutine());
    }
    public GameObject AutoGMTab
    {
        get { return GetMoneyTab; }
    }


    public void createGetMContent(CommonAutoGetMoney Input)
    {
        GameObject NewCont = Instantiate(GetMoneyContent, GetMoneyContent.transform.position, Quaternion.identity) as GameObject;
        // The offset grows with every row made so far across all boxes. For example, with six rows
        // already made, the new row sits 6 × -50 = -300 below the template.
        float TmpPos = GetMContentList.Count * AddPos;

        NewCont.transform.SetParent(ContentBoxList[ContentBoxList.Count - 1].transform);//Content 의 자식으로 넣어줌
        NewCont.transform.position = new Vector3(NewCont.transform.position.x, NewCont.transform.position.y + TmpPos, NewCont.transform.position.z);
        NewCont.transform.localScale = GetMoneyContent.transform.localScale;

        NewCont.GetComponent<AutoGetMoneyContentManager>().setContent(Input);
        // The entry's unlock number feeds the lock text, and its name is also used as the prefab
        // path for the icon.
        NewCont.GetComponent<AutoGetMoneyContentManager>().setLockset(Input.aUnLockNum);
        NewCont.GetComponent<AutoGetMoneyContentManager>().setIcon(Input.aName);
        GetMContentList.Add(NewCont);

    }

    public void createContentbox()
    {
        GameObject NewBox = Instantiate(ContentBox, ContentBox.transform.position, Quaternion.identity) as GameObject;

        NewBox.transform.SetParent(ContentBox.transform.parent.gameObject.transform);
        NewBox.transform.position = new Vector3(NewBox.transform.position.x, NewBox.transform.position.y, NewBox.transform.position.z);
        NewBox.transform.localScale = ContentBox.transform.localScale;

        // The first box becomes the scroll content and stays active; every later box starts hidden
        // until it is paged to.
        if (ContentBoxList.Count == 0)
        {
            GetMoneyScrollview.GetComponent<ScrollRect>().content = NewBox.GetComponent<RectTransform>();
        }
        if (ContentBoxList.Count > 0)
        {
            NewBox.SetActive(false);
        }
        ContentBoxList.Add(NewBox);
    }

    public void enableContent(int ListIndex)
    {
        GetMContentList[ListIndex].GetComponent<AutoGetMoneyContentManager>().disableLock();
        // The count goes up on every call, so unlocking the same index twice counts it twice.
        EnableContentEA++;
    }

    public void checkAllContent()
    {
        for (int i = 0; i < GetMContentList.Count; i++)
        {
            GetMContentList[i].GetComponent<AutoGetMoneyContentManager>().checkContent();
        }
    }

    /// <summary>
    /// Waits by real time, so Time.timeScale does not slow or stop the wait.
    /// </summary>
    public static IEnumerator waitForRealSec(float Input)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + Input)
        {
            yield return null;
        }
    }

    public void goToNextContentList()
    {
        // Paging stops at the last box. A move hides every box, shows the new current one, and
        // makes it the scroll content.
        if (CurrentContentBoxIndex < ContentBoxList.Count - 1)
        {
            CurrentContentBoxIndex++;
            GetMoneyScrollview.GetComponent<ScrollRect>().content = ContentBoxList[CurrentContentBoxIndex].GetComponent<RectTransform>();
            for (int i = 0; i < ContentBoxList.Count; i++)
            {
                ContentBoxList[i].SetActive(false);
            }

            ContentBoxList[CurrentContentBoxIndex].SetActive(true);

        }
    }

    public void goToExContentList()
    {
        // Paging stops at the first box; otherwise this mirrors goToNextContentList, one step
        // back.
        if (CurrentContentBoxIndex > 0)
        {
            CurrentContentBoxIndex--;
            GetMoneyScrollview.GetComponent<ScrollRect>().content = ContentBoxList[CurrentContentBoxIndex].GetComponent<RectTransform>();
            for (int i = 0; i < ContentBoxList.Count; i++)
            {
                ContentBoxList[i].SetActive(false);
            }

            ContentBoxList[CurrentContentBoxIndex].SetActive(true);

        }
    }


    private IEnumerator TimeTikTokCoroutine()//매 초당 자동으로 머니 주는 기능
    {

        while (true)
        {
            long TmpAutoGetM = 0;
            IncreaseTime = 1.0f;
            // Each tick waits one real second before paying.
            yield return StartCoroutine(waitForRealSec(IncreaseTime));

            for (int i = 0; i < GetMContentList.Count; i++)
            {
                if (GetMContentList[i].GetComponent<AutoGetMoneyContentManager>().aContentGetMSkill.aIsOpened)
                {
                    TmpAutoGetM += GetMContentList[i].GetComponent<AutoGetMoneyContentManager>().aContentGetMSkill.aBaseReward;
                }
            }

            // When jewel skill 2 is active, the sum is multiplied by its stat and truncated to
            // long. For example, opened rewards of 10 and 25 with a stat of 1.5 give 35 × 1.5 =
            // 52.5, which is paid as 52.
            if (InsJewelSkilll.JewelSkill.getIsSkillEnable(2)) // 친구 불러오기 스킬 True
            {
                TmpAutoGetM = (long)(TmpAutoGetM * InsJewelSkilll.JewelSkill.getSkillStat(2));
            }

            InsCommon.Ins.changeMoney(TmpAutoGetM);
            checkAllContent();

        
            // The member tab is refreshed only when its instance is set.
            if (MemberTabManager.InsMemberTab != null)
            {
                MemberTabManager.InsMemberTab.checkEveryContentCanUpgradeOrNot();
            }
            // Shows the scaled per-tick total, not the unscaled figure from calculTotalAutoMoney.
            CurrentTotalMoney.text = InsCommon.Ins.changeBigNumToChar(TmpAutoGetM).ToString() + "골드 / 초";
            ContentEAText.text = EnableContentEA + " / 89";

            checkAchievePoint();

            StopCoroutine(waitForRealSec(IncreaseTime));
        }
    }
    public void checkAchievePoint()
    {
        // The marker is shown as soon as one achievement can be rewarded, and hidden only when
        // none can.
        for( int i  =0; i < InsAchievement.AchievementIns.aAchieveList.Count; i++ )
        {
            if( InsAchievement.AchievementIns.aAchieveList[i].checkCangetReward() )
            {
                enablePoint();
                return;
            }
        }

        disablePoint();
    }

    public void enablePoint()
    {
        Point.enabled = true;
    }

    public void disablePoint()
    {
        Point.enabled = false;
    }

    public List<GameObject> aGetMContent
    { get { return GetMContentList; } }

    //현재 자동으로 돈주는 수치를 계산해 주는 함수
    public long calculTotalAutoMoney()
    {
        // Same sum as the payout loop, but without the jewel skill multiplier.
        long TotalAutoMoney = 0;
        for (int i = 0; i < GetMContentList.Count; i++)
        {
            if (GetMContentList[i].GetComponent<AutoGetMoneyContentManager>().aContentGetMSkill.aIsOpened)
            {
                TotalAutoMoney += GetMContentList[i].GetComponent<AutoGetMoneyContentManager>().aContentGetMSkill.aBaseReward;
            }
        }
        return TotalAutoMoney;
    }
}
