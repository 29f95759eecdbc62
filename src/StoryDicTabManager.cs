/*
 * Builds sixteen story entries from a prefab, locks each one, and then unlocks them from shared
 * game progress. Entry 0 is reached by the intro methods, entry 15 by the final methods, and two
 * cursors walk forward through the boss entries (from 1) and the member entries (from 11). The
 * enable methods only unlock an entry. The show methods also set Time.timeScale to 0 and open the
 * entry's detail view. Awake runs initStoryDic before anything else, so checkStory can move the
 * cursors past what saved progress has already earned.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class StoryDicTabManager : MonoBehaviour
{
    public static StoryDicTabManager InsStoryDicTab;
    public GameObject StoryContent;
    public GameObject ContentBox;
    public GameObject TutoSet;

    /// <summary>
    /// Entries are stored in creation order, so a list index equals the loop counter i and the
    /// folder number in the entry's path.
    /// </summary>
    List<GameObject> ContentList = new List<GameObject>();
    int IntroStoryIndex = 0;
    /// <summary>
    /// These are cursors into ContentList, and each points at the next boss or member entry to
    /// unlock.
    /// </summary>
    int BossStoryIndex = 1;
    int MemberStrotyIndex = 11;
    
    public StoryDicTabManager()
    {
        InsStoryDicTab = this;
        Debug.Log("zzzzz");
    }

    private void Awake()
    {
        InsStoryDicTab = this;
        initStoryDic();
    }
    private void Start()
    {
    }

    public void initStoryDic()
    {
        for(int i = 0; i<16; i++)
        {
            string StoryPathString = "Story/" + i.ToString()+"/";

            GameObject tmp = Instantiate(StoryContent, StoryContent.transform.position, Quaternion.identity) as GameObject;
            tmp.transform.SetParent(ContentBox.transform);
            tmp.transform.localScale = StoryContent.transform.localScale;
            // Entries are numbered from 1. For example, folder "Story/0/" is shown as number 1.
            tmp.GetComponent<StoryDicContentManager>().setContent(StoryPathString, ContentList.Count + 1);
            ContentList.Add(tmp);
            // The entry is locked right after it is filled. checkStory then lifts the locks that
            // progress allows.
            tmp.GetComponent<StoryDicContentManager>().enableLockSet();
        }
        checkStory();
        
    }

    public void showBossStory()
    {
        Time.timeScale = 0;
        ContentList[BossStoryIndex].GetComponent<StoryDicContentManager>().disableLockSet();
        ContentList[BossStoryIndex].GetComponent<StoryDicContentManager>().clickToDetail();

        // The cursor stops at 10. Once slot 10 has been shown, later calls reopen slot 10 instead
        // of moving into the member slots at 11.
        if (BossStoryIndex < 10)
        {
            BossStoryIndex++;
        }
    }
    public void showMemberStory()
    {
        Time.timeScale = 0;
        ContentList[MemberStrotyIndex].GetComponent<StoryDicContentManager>().disableLockSet();
        ContentList[MemberStrotyIndex].GetComponent<StoryDicContentManager>().clickToDetail();

        // The cursor stops at 14, so this method never reaches slot 15, which only the final
        // methods open.
        if (MemberStrotyIndex < 14)
        {
            MemberStrotyIndex++;
        }
    }
    public void showIntroStory()
    {
        Time.timeScale = 0;
        ContentList[IntroStoryIndex].GetComponent<StoryDicContentManager>().disableLockSet();
        ContentList[IntroStoryIndex].GetComponent<StoryDicContentManager>().clickToDetail();
    }
    public void showTutoSet()
    {
        TutoSet.SetActive(true);
    }
    public void showFinalStory()
    {
        Time.timeScale = 0;
        ContentList[15].GetComponent<StoryDicContentManager>().disableLockSet();
        ContentList[15].GetComponent<StoryDicContentManager>().clickToDetail();
    }
    
    /// <summary>
    /// Unlike showMemberStory, this advances the cursor with no cap. checkStory calls it once per
    /// earned member skill.
    /// </summary>
    public void enableMemberStory()
    {
        ContentList[MemberStrotyIndex].GetComponent<StoryDicContentManager>().disableLockSet();
        MemberStrotyIndex++;
    }
    public void enableBossStory()
    {
        ContentList[BossStoryIndex].GetComponent<StoryDicContentManager>().disableLockSet();
        BossStoryIndex++;
    }
    public void enableIntroStory()
    {
        ContentList[IntroStoryIndex].GetComponent<StoryDicContentManager>().disableLockSet();
    }
    public void enableFinalStory()
    {
        ContentList[15].GetComponent<StoryDicContentManager>().disableLockSet();
    }
    /// <summary>
    /// Replays saved progress. For example, if aGetNextMemberSkillIndex is 2, slots 11 and 12
    /// unlock and the member cursor ends at 13, so the next showMemberStory opens slot 13. The boss
    /// loop likewise runs once per IsNewBoss entry, starting at slot 1.
    /// </summary>
    public void checkStory()
    {
        for(int i = 0; i<InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex; i++)
        {
            enableMemberStory();
        }
        for(int i = 0; i<InsCommon.Ins.IsNewBoss.Count; i++)
        {
            enableBossStory();
        }
        if (InsCommon.Ins.aIsShowIntro)
        {
            enableIntroStory();
        }
        // Slot 15 unlocks only when the current stage number is 301 or higher.
        if(InsCommon.Ins.aCurrentStageNum>= 301)
        {
            enableFinalStory();
        }
    }
}
