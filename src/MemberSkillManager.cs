/*
 * Runs the four member skills, indexed 0 to 3 (touch box, speed, mine, stun). Each button handler
 * first marks its skill used in the shared InsMemberSkill.MemberSkill.aIsSkillUsed and hides the
 * button's sixth child. It then starts startSkillCoroutine, but only if that index is neither
 * running nor cooling down. That coroutine applies the effect, counts down the duration text,
 * undoes the effect, and hands off to the cooldown coroutine, which locks the button until its own
 * countdown ends. Every public list is indexed by skill number, so each needs four entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MemberSkillManager : MonoBehaviour
{
    /// <summary>
    /// Static handle to this manager for other scripts; it is assigned both in the constructor and
    /// again in Awake.
    /// </summary>
    public static MemberSkillManager InsMemberSkillButton;

    public List<Button> MemberSkillButtonList;
    public List<GameObject> MemberSetList;
    public List<GameObject> OnStageMemberImageObjectList;

    public List<TextMeshProUGUI> MemberSkillUsingTimeTextList;
    public List<TextMeshProUGUI> MemberSkillCoolTimeTextList;
    public List<Image> MemberBlackCircleImageList;

    public List<Animator> MemberAnimList;

    /// <summary>
    /// Per-skill "running" flags. Together with the cooling flags below, they keep a second press
    /// from starting a skill that is still active or cooling down.
    /// </summary>
    List<bool> IsMemberSkillIngList;
    List<bool> IsMemberSkillCoolList;

    public GameObject HeroObject;

    public GameObject SpeedSkillBox;

    public GameObject MineSkillBox;

    public GameObject StunBox;

    public GameObject UnStunBox;

    int MineEA = 0;

    float MineScale = 2f;

    private void Awake()
    {
        InsMemberSkillButton = this;
        IsMemberSkillIngList = new List<bool>();
        IsMemberSkillCoolList = new List<bool>();
        // One slot per skill index, 0 to 3, matching the four start handlers.
        for (int i = 0; i < 4; i++)
        {
            IsMemberSkillIngList.Add(false);
            IsMemberSkillCoolList.Add(false);
        }

        // For skills already marked used in loaded data, this hides child 5 of the button at
        // startup. It is the same object each start handler hides on first use, so every button
        // needs at least six children.
        for(int i = 0; i < 4; i++)
        {
            if(InsMemberSkill.MemberSkill.aIsSkillUsed[i] == true)
            {
                MemberSkillButtonList[i].transform.GetChild(5).transform.gameObject.SetActive(false);
            }
        }
    }

    public MemberSkillManager()
    {
        InsMemberSkillButton = this;
    }

    /// <summary>
    /// Touch box handler (index 0). The speed, mine and stun handlers below repeat this exact
    /// pattern for indexes 1, 2 and 3.
    /// </summary>
    public void startSkillTouchbox()
    {
        if(InsMemberSkill.MemberSkill.aIsSkillUsed[0] == false)
        {
            InsMemberSkill.MemberSkill.aIsSkillUsed[0] = true;
            MemberSkillButtonList[0].transform.GetChild(5).transform.gameObject.SetActive(false);
        }

        if (IsMemberSkillIngList[0] == false && IsMemberSkillCoolList[0] == false)
        {
            StartCoroutine(startSkillCoroutine(0));
        }
    }

    public void startSKillSpeed()
    {
        if (InsMemberSkill.MemberSkill.aIsSkillUsed[1] == false)
        {
            InsMemberSkill.MemberSkill.aIsSkillUsed[1] = true;
            MemberSkillButtonList[1].transform.GetChild(5).transform.gameObject.SetActive(false);
        }

        if (IsMemberSkillIngList[1] == false && IsMemberSkillCoolList[1] == false)
        {
            StartCoroutine(startSkillCoroutine(1));
        }
    }

    public void startSkillMine()
    {
        if (InsMemberSkill.MemberSkill.aIsSkillUsed[2] == false)
        {
            InsMemberSkill.MemberSkill.aIsSkillUsed[2] = true;
            MemberSkillButtonList[2].transform.GetChild(5).transform.gameObject.SetActive(false);
        }

        if (IsMemberSkillIngList[2] == false && IsMemberSkillCoolList[2] == false)
        {
            StartCoroutine(startSkillCoroutine(2));
        }
    }

    public void startSkillStun()
    {
        if (InsMemberSkill.MemberSkill.aIsSkillUsed[3] == false)
        {
            InsMemberSkill.MemberSkill.aIsSkillUsed[3] = true;
            MemberSkillButtonList[3].transform.GetChild(5).transform.gameObject.SetActive(false);
        }

        if (IsMemberSkillIngList[3] == false && IsMemberSkillCoolList[3] == false)
        {
            StartCoroutine(startSkillCoroutine(3));
        }
    }

    public void coolSkillAbout(int Index)
    {
        Debug.Log("What");
        StartCoroutine(coolSKillCoroutine(Index));
    }

    /// <summary>
    /// Skill body shared by all four indexes. It reads the duration from the shared skill data,
    /// applies the effect chosen by the first switch, ticks the on-screen timer, and then reverses
    /// the effect in the second switch.
    /// </summary>
    IEnumerator startSkillCoroutine(int Index)
    {
        MemberAnimList[Index].SetTrigger("onSkill");

        IsMemberSkillIngList[Index] = true;

        float ContinTime = InsMemberSkill.MemberSkill.getSkillContinuousTime(Index);

        switch (Index)
        {
            case 0:
                SpawnManager.InsSpawnManager.setTouchBoxSkillEnable(true);
                break;
            case 1:
                SpeedSkillBox.SetActive(true);
                break;
            case 2:
                // Mine spawns at a random point inside this fixed world rectangle, with z fixed at
                // 10.
                float RandX = Random.Range(-28.5f, -23.4f);
                float RandY = Random.Range(-2.2f, 2.6f);
                GameObject TmpMineBox = Instantiate(MineSkillBox, new Vector3(RandX, RandY, 10f), Quaternion.identity) as GameObject;
                float TmpMineScale = MineScale;

                // Item pattern 8 enlarges the mine by a fraction of its base size. For example, a
                // base of 2 with a stat of 0.5 gives 2 + 2 × 0.5 = 3.
                if (InsItem.ItemIns.getItemPatternEnable(8) == true)
                {
                    TmpMineScale += TmpMineScale * InsItem.ItemIns.getItemStatOfPattern(8);
                }
                TmpMineBox.GetComponent<Transform>().localScale = new Vector3(TmpMineScale, TmpMineScale, 1);
                MineEA++;
                yield return new WaitUntil(() => MineEA >= 1);
                break;
            case 3:
                // Stun hides the hero sprite, every on-stage member sprite, and each of their
                // first children for the duration; the second switch turns them back on.
                HeroObject.GetComponent<SpriteRenderer>().enabled = false;
                HeroObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
                for (int i = 0; i < OnStageMemberImageObjectList.Count; i++)
                {
                    OnStageMemberImageObjectList[i].GetComponent<SpriteRenderer>().enabled = false;
                    OnStageMemberImageObjectList[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
                }
                StunBox.SetActive(true);
                // Item pattern 9 adds its stat straight onto the stun duration in seconds.
                if (InsItem.ItemIns.getItemPatternEnable(9) == true)
                {
                    ContinTime += InsItem.ItemIns.getItemStatOfPattern(9);
                }
                break;
        }


        float TempContinueTime = ContinTime;

        // Ticks in 0.05 s steps of scaled time. A 3 s duration gives about 60 ticks, and each tick
        // lowers the displayed value by 0.05.
        for (float i = 0; i < ContinTime; i += 0.05f)
        {
            // Formats as two-digit seconds and hundredths, then swaps the dot for a colon, e.g.
            // 7.5 becomes "07.50" and then "07:50".
            string timeStr = string.Empty + TempContinueTime.ToString("00.00");
            timeStr = timeStr.Replace(".", ":");
            MemberSkillUsingTimeTextList[Index].text = timeStr;
            yield return new WaitForSeconds(0.05f);
            TempContinueTime -= 0.05f;
        }

        // Reverses each effect. Index 1 switches nothing off here, and index 2 only resets the
        // mine counter.
        switch (Index)
        {
            case 0:
                SpawnManager.InsSpawnManager.setTouchBoxSkillEnable(false);
                break;
            case 1:
                break;
            case 2:
                MineEA = 0;
                break;
            case 3:
                HeroObject.GetComponent<SpriteRenderer>().enabled = true;
                HeroObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                for (int i = 0; i < OnStageMemberImageObjectList.Count; i++)
                {
                    OnStageMemberImageObjectList[i].GetComponent<SpriteRenderer>().enabled = true;
                    OnStageMemberImageObjectList[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                }
                // Showing UnStunBox marks the end of the stun, after the sprites are restored.
                UnStunBox.SetActive(true);
                break;
        }
        MemberSkillUsingTimeTextList[Index].text = string.Empty;
        IsMemberSkillIngList[Index] = false;

        // StartCoroutine runs the cooldown up to its first yield at once, so the cooling flag is
        // already true before this frame ends, and no press can slip in between the two phases.
        coolSkillAbout(Index);
    }

    /// <summary>
    /// Cooldown: locks the button, shows the dark overlay circle, counts down, then restores idle
    /// state and clears the cooling flag last.
    /// </summary>
    IEnumerator coolSKillCoroutine(int Index)
    {
        MemberAnimList[Index].SetTrigger("onCooltime");

        IsMemberSkillCoolList[Index] = true;
        MemberBlackCircleImageList[Index].enabled = true;
        MemberSkillButtonList[Index].interactable = false;

        float TmpCoolTime = InsMemberSkill.MemberSkill.getSkillCoolTime(Index);

        // Item pattern 10 adds its stat to the cooldown length in seconds.
        if (InsItem.ItemIns.getItemPatternEnable(10) == true)
        {
            TmpCoolTime += InsItem.ItemIns.getItemStatOfPattern(10);
        }

        float TimeGoes = TmpCoolTime;

        // The value is decremented before it is displayed, so a 10 s cooldown first shows "09:98"
        // and steps down in 0.02 s intervals.
        for (float i = 0; i < TmpCoolTime; i += 0.02f)
        {
            TimeGoes -= 0.02f;
            string timeStr = string.Empty + TimeGoes.ToString("00.00");
            timeStr = timeStr.Replace(".", ":");
            MemberSkillCoolTimeTextList[Index].text = timeStr;
            yield return new WaitForSeconds(0.02f);
        }
        MemberSkillCoolTimeTextList[Index].text = string.Empty;

        MemberBlackCircleImageList[Index].enabled = false;
        MemberSkillButtonList[Index].interactable = true;

        MemberAnimList[Index].SetTrigger("onIdle");

         IsMemberSkillCoolList[Index] = false;
    }

    /// <summary>
    /// Unlocks a member slot by showing its on-stage image, enabling its button and activating its
    /// UI set.
    /// </summary>
    public void enableSKillButton(int Index)
    {
        OnStageMemberImageObjectList[Index].SetActive(true);
        MemberSkillButtonList[Index].interactable = true;
        MemberSetList[Index].SetActive(true);
    }

    /// <summary>
    /// Shows the unstun box on request, separate from the end-of-stun path.
    /// </summary>
    public void initUnStunBox()
    {
        UnStunBox.SetActive(true);
    }
}
