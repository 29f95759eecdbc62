/*
 * Runs four member skills from UI buttons. Each is gated by its skill level being at least 1 and
 * locks its button when used. Skill one enables the spawn manager's touch-box skill for its
 * duration. Skill two only shows SpeedSkillBox, and its cooldown starts when
 * startSkillSpeedCooltime is called. Skill three arms Update to drop mines at the next touch.
 * Skill four multiplies per-click damage and restores it afterwards. Every skill ends in
 * cooltimeSkill, and enableSkill unlocks members and buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SkillButtonManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other components reach this instance through the static field.
    /// </summary>
    public static SkillButtonManager InsSkillButtonManager;

    public Button Skill1;
    public Button Skill2;
    public Button Skill3;
    public Button Skill4;

    public TextMeshProUGUI SkillOneContinueText;
    public Text SkillTwoContinueText;
    public Text SkillThreeContinueText;
    public Text SkillFourContinueText;

    public TextMeshProUGUI SkillOneCoolTimeText;
    public TextMeshProUGUI SkillTwoCoolTimeText;
    public TextMeshProUGUI SkillThreeCoolTimeText;
    public TextMeshProUGUI SkillFourCoolTimeText;

    /// <summary>
    /// Base cooldown in seconds for every skill before item scaling.
    /// </summary>
    private float TempSkillCooltime = 10;

    public GameObject SpeedSkillBox;
    public GameObject MineBox;

    private float SkillSpeed;

    private float SkillTouchBoxSize;

    public GameObject Member1;
    public GameObject Member1Icon;

    public GameObject Member2;

    public GameObject Member3;

    public GameObject Member4;

    public Animator Member1Animator;
    public Animator Member2Animator;
    public Animator Member3Animator;
    public Animator Member4Animator;

    bool IsSkillCoolOne;
    bool IsSkillCoolTwo;
    bool IsSkillCoolThree;
    bool IsSkillCoolFour;

    /// <summary>
    /// IsMineSkillStart arms mine placement; a nonzero MineCount blocks more placements until
    /// dieMine resets both.
    /// </summary>
    bool IsMineSkillStart;

    int MineCount;

    void Awake()
    {
        InsSkillButtonManager = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only while armed and no mine is placed; touches during UI scrolling are ignored.
        if (MineCount == 0 && IsMineSkillStart)
        {
            if (ButtonManager.IsOnScroll)
            {
                return;
            }

            if (Input.touchCount > 0)
            {
                // Every touch beginning in the same frame is handled, so two fingers at once place
                // two mines, each with its own dieMine timer.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.touches[i].phase == TouchPhase.Began)
                    {
                        MineCount++;
                        // Converts the touch to world space with z fixed at 10, the same z the
                        // walkers spawn at.
                        Vector2 tempVec2 = Camera.main.ScreenToWorldPoint(Input.touches[i].position);
                        GameObject tempObject = Instantiate(MineBox, new Vector3(tempVec2.x, tempVec2.y, 10), Quaternion.identity);
                        
                        StartCoroutine("dieMine", tempObject);
                    }
                }
            }
        }
    }

    public void startSkillAboutTouchboxScale()
    {
        if (InsMemberSkill.MemberSkill.getSkillLevel(0) < 1)
        {
            return;
        }

        if (IsSkillCoolTwo)
        {
            return;
        }

        Skill1.interactable = false;

        // Child 4 of the icon is hidden while the skill runs and shown again when it ends.
        Member1Icon.transform.GetChild(4).gameObject.SetActive(false);

        StartCoroutine("setTouchBoxSize");
    }

    IEnumerator setTouchBoxSize()
    {
        Member1Animator.SetTrigger("onSkill");

        SpawnManager.InsSpawnManager.setTouchBoxSkillEnable(true);

        float TempContinueTime = InsMemberSkill.MemberSkill.getSkillContinuousTime(0);

        // Ticks every 0.05 s. The value is formatted "00.00" with ":" for the decimal point, so
        // 7.5 s left shows "07:50".
        for (float i = 0; i < InsMemberSkill.MemberSkill.getSkillContinuousTime(0); i += 0.05f)
        {
            string timeStr = string.Empty + TempContinueTime.ToString("00.00");
            timeStr = timeStr.Replace(".", ":");

            SkillOneContinueText.text = timeStr;

            yield return new WaitForSeconds(0.05f);

            TempContinueTime -= 0.05f;
        }

        SpawnManager.InsSpawnManager.setTouchBoxSkillEnable(false);

        SkillOneContinueText.text = string.Empty;

        Member1Icon.transform.GetChild(4).gameObject.SetActive(true);

        StartCoroutine(cooltimeSkill(Skill1, SkillOneCoolTimeText, Member1Animator));
    }

    public void startSkillAboutSpeed()
    {
        if (InsMemberSkill.MemberSkill.getSkillLevel(1) < 1)
        {
            return;
        }

        if (IsSkillCoolOne)
        {
            return;
        }

        Skill2.interactable = false;

        // No timer starts here; the box is shown, and the cooldown waits for
        // startSkillSpeedCooltime.
        SpeedSkillBox.SetActive(true);
    }

    public void startSkillAboutMine()
    {
        if (InsMemberSkill.MemberSkill.getSkillLevel(2) < 1)
        {
            return;
        }

        if (IsSkillCoolThree)
        {
            return;
        }

        Skill3.interactable = false;

        IsMineSkillStart = true;
    }

    public void startSkillAboutDamage()
    {
        if (InsMemberSkill.MemberSkill.getSkillLevel(3) < 1)
        {
            return;
        }

        if (IsSkillCoolFour)
        {
            return;
        }

        Skill4.interactable = false;

        StartCoroutine("setTemporaryDamage");
    }

    public void startSkillSpeedCooltime()
    {
        StartCoroutine(cooltimeSkill(Skill2, SkillTwoCoolTimeText, Member2Animator));
    }

    /// <summary>
    /// Plays the member animation and shows a 0.1 s countdown in "N2" format. It then removes the
    /// mine, disarms placement and starts the cooldown.
    /// </summary>
    IEnumerator dieMine(GameObject item)
    {
        Member3Animator.SetTrigger("onSkill");
        
        float TempContinueTime = InsMemberSkill.MemberSkill.getSkillContinuousTime(2);

        for (float i = 0; i < InsMemberSkill.MemberSkill.getSkillContinuousTime(2); i += 0.1f)
        {
            SkillThreeContinueText.text = TempContinueTime.ToString("N2");

            yield return new WaitForSeconds(0.1f);

            TempContinueTime -= 0.1f;
        }

        SkillThreeContinueText.text = string.Empty;

        Destroy(item);

        IsMineSkillStart = false;
        MineCount = 0;

        StartCoroutine(cooltimeSkill(Skill3, SkillThreeCoolTimeText, Member3Animator));
    }

    IEnumerator setTemporaryDamage()
    {
        Member4Animator.SetTrigger("onSkill");

        // Saved so it can be restored at the end, which also overwrites any per-click damage
        // change made elsewhere during the skill.
        long OriginDamage = InsCommon.Ins.dDamagePerClick;

        // The multiplier is the skill stat plus walker ability 13. For example, 1.5 + 0.5 applied
        // to 100 damage gives round(100 * 2.0) = 200.
        float TempDamage = InsMemberSkill.MemberSkill.getSkillStat(3) + InsWalkerAbility.WalkerAbilityIns.getTypeOfWalkerAbility(13);

        InsCommon.Ins.dDamagePerClick = (long)Mathf.Round( OriginDamage * TempDamage );

        float ContinueTime = InsMemberSkill.MemberSkill.getSkillContinuousTime(3);

        float TempContinueTime = ContinueTime;

        for (float i = 0; i < ContinueTime; i += 0.1f)
        {
            SkillFourContinueText.text = TempContinueTime.ToString("N2");

            yield return new WaitForSeconds(0.1f);

            TempContinueTime -= 0.1f;
        }

        SkillFourContinueText.text = string.Empty;

        InsCommon.Ins.dDamagePerClick = OriginDamage;

        StartCoroutine(cooltimeSkill(Skill4, SkillFourCoolTimeText, Member4Animator));
    }

    /// <summary>
    /// Cooldown is TempSkillCooltime, scaled by item 3's stat when that item is enabled (10 s * 0.8
    /// = 8 s). The text counts down in 0.02 s steps and the button re-enables at the end.
    /// </summary>
    IEnumerator cooltimeSkill(Button input, TextMeshProUGUI CoolTimeText, Animator AnimController)
    {
        AnimController.SetTrigger("onCooltime");

        input.interactable = false;

        float SkillCooltime = TempSkillCooltime;

        if(InsItem.ItemIns.getIsItemEnable(3))
        {
            SkillCooltime *= InsItem.ItemIns.getItemStat(3);
        }

        float TmpTime = SkillCooltime;

        for(float i = 0; i < SkillCooltime; i += 0.02f)
        {
            TmpTime -= 0.02f;

            string timeStr = string.Empty + TmpTime.ToString("00.00");
            timeStr = timeStr.Replace(".", ":");

            CoolTimeText.text = timeStr;

            yield return new WaitForSeconds(0.02f);
        }

        CoolTimeText.text = string.Empty;

        input.interactable = true;

        AnimController.SetTrigger("onIdle");
    }

    /// <summary>
    /// Indexes 0 to 2 activate the member and its button, and index 0 also shows its icon; index 3
    /// and any other value change nothing.
    /// </summary>
    public void enableSkill(int ListIndex)
    {
        switch (ListIndex)
        {
            case 0:
                {
                    Member1.SetActive(true);
                    Member1Icon.SetActive(true);

                    Skill1.interactable = true;
                }
                break;
            case 1:
                {
                    Member2.SetActive(true);
                    Skill2.interactable = true;
                }
                break;
            case 2:
                {
                    Member3.SetActive(true);
                    Skill3.interactable = true;
                }
                break;
            case 3:
                {

                }
                break;
            default:
                break;
        }
    }
}
