/*
 * Builds and refreshes the walker ability rows whenever the tab is enabled. New rows are made only
 * for entries of the shared ability list beyond ContentEACount, so repeated enables do not
 * duplicate rows. Afterwards, rows whose names appear in the opened walker types are unlocked, the
 * count text is updated and every row's upgrade button is rechecked. Rows also call that recheck
 * after each upgrade.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WalkerAbilityTabManager : MonoBehaviour
{
    public static WalkerAbilityTabManager InsWalkerAbilityTab;
    public GameObject WalkerAbilityContent;
    public GameObject ContentBox;

    List<GameObject> ContentList = new List<GameObject>();
    public TextMeshProUGUI SkillEAText;
    /// <summary>
    /// This is how many list entries already have rows, and OnEnable continues building from this
    /// index.
    /// </summary>
    int ContentEACount = 0;
    /// <summary>
    /// The stage number written on the next row's lock text starts at 4 and grows by 3 per row,
    /// giving 4, 7, 10 and so on.
    /// </summary>
    int LockDisableStageNum = 4;

    /// <summary>
    /// This is the vertical step per row. For example, the row at list index 2 is moved 2 × -50 =
    /// -100 units in y.
    /// </summary>
    float AddPos = -50f;

    private void Awake()
    {
        InsWalkerAbilityTab = this;
    }

    private void Start()
    {
    }

    private void OnEnable()
    {
        if(ContentEACount < InsWalkerAbility.WalkerAbilityIns.aAbilityList.Count)
        {
            for (int i = ContentEACount; i < InsWalkerAbility.WalkerAbilityIns.aAbilityList.Count; i++)
            {
                initAbilityContent(InsWalkerAbility.WalkerAbilityIns.aAbilityList[i]);
            }
            ContentEACount = InsWalkerAbility.WalkerAbilityIns.aAbilityList.Count; 
        }

        for (int i = InsWalkerAbility.WalkerAbilityIns.oOpendWalkerType.Count, j= 0; j<i; j++)
        {
            openContent(InsWalkerAbility.WalkerAbilityIns.oOpendWalkerType[j]);
        }

        // Shows the number of opened types minus one. For example, 5 opened types display "4/100".
        SkillEAText.text = (InsWalkerAbility.WalkerAbilityIns.oOpendWalkerType.Count-1).ToString() + "/100";
        checkAllContentUpgradePossible();
        
        
    }

    public void initAbilityContent(CommonWalkerAbility TmpFanData)
    {
        string AbilityName = TmpFanData.aAbilityName;
        int LV = TmpFanData.aAbilityLV;
        int MaxLV = TmpFanData.aAbilityMaxLV;
        int Pattern = TmpFanData.aAbilityPattern;
        float Stat = TmpFanData.aAbilityStat;
        float StatUR= TmpFanData.aAbilityUpgradeRate;
        long Cost = TmpFanData.uUpgradeCost;
        float MoveDistance = 0;
        string ImagePath = "5.Image/WalkerImage/"+ AbilityName+ "1";

        GameObject tmp = Instantiate(WalkerAbilityContent, WalkerAbilityContent.transform.position,  Quaternion.identity) as GameObject;
        // The offset uses the row count before this row is added, so the first row stays at the
        // prefab's position.
        MoveDistance = ContentList.Count * AddPos ;
        tmp.transform.SetParent(ContentBox.transform);
        // The offset is applied to the world position after parenting, on top of the prefab's own
        // position.
        tmp.transform.position = new Vector3(tmp.transform.position.x, tmp.transform.position.y + MoveDistance, tmp.transform.position.z);
        tmp.transform.localScale = WalkerAbilityContent.transform.localScale;
        tmp.GetComponent<WalkerAbilityContentManager>().setContent(AbilityName, LV, MaxLV, Pattern, Stat, StatUR, Cost);
        tmp.GetComponent<WalkerAbilityContentManager>().setImage(ImagePath);
        tmp.GetComponent<WalkerAbilityContentManager>().setLockText(LockDisableStageNum);
            LockDisableStageNum += 3;
        ContentList.Add(tmp);
    }

    /// <summary>
    /// Unlocks the first row whose name matches. Names with no row are ignored.
    /// </summary>
    public void openContent(string Input)
    {
        if (ContentList.Find(x => x.GetComponent<WalkerAbilityContentManager>().aAbilityName == Input) != null)
        {
            ContentList.Find(x => x.GetComponent<WalkerAbilityContentManager>().aAbilityName == Input).GetComponent<WalkerAbilityContentManager>().disableLockSet();
        }
    }

    public void checkAllContentUpgradePossible()
    {
        for(int i = 0; i<ContentList.Count; i++)
        {
            ContentList[i].GetComponent<WalkerAbilityContentManager>().checkUpgradeOrNot();
        }
    }
}
