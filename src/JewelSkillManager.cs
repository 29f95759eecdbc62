/*
 * Spends jewels on timed skills and drives their UI. startJewelSkillIndexOf checks and deducts the
 * cost through InsCommon, starts a timer coroutine, locks the button, shows its cool image and
 * saves. The coroutine fills the skill's progress image in 0.1-second steps over its duration,
 * then unlocks the button, hides the image and clears the enabled flag. The image and button lists
 * are indexed in the same order as the jewel skill list in InsJewelSkilll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class JewelSkillManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is available to other scripts' Start calls; the last instance to wake
    /// replaces any earlier one.
    /// </summary>
    public static JewelSkillManager JSManager ;


    public TextMeshProUGUI CurrentJewel;

    public GameObject JewelMiniInformOpenTab;
    public GameObject JewelMiniInformClosedTab;

    public List<Image> SkillIngImage = new List<Image>();
    public List<Button> SkillButtonList = new List<Button>();
    public List<Image> SkillCoolImageList = new List<Image>();

    void Awake()
    {
        JSManager = this;
    }

    // Use this for initialization
    void Start()
    {
        updateJewel();
    }

    /// <summary>
    /// Spends no jewels; the skill's slot comes from IndexOf, which matches by reference, and a
    /// skill not in the list gives -1, which throws when indexing.
    /// </summary>
    public void startJewelSkill(CommonJewelSkill Input)
    {
        updateJewel();
        StartCoroutine(JewelSkillCoroutine(Input));
        SkillButtonList[InsJewelSkilll.JewelSkill.agetSkillList.IndexOf(Input)].interactable = false;
        SkillCoolImageList[InsJewelSkilll.JewelSkill.agetSkillList.IndexOf(Input)].enabled = true;

        SaveAndLoadData.InsSaveLoad.saveAll();
    }
    public void startJewelSkillIndexOf(int JewelSkillIndex)
    {
        // If InsCommon refuses the change of minus the cost, nothing is deducted, started or
        // saved.
        if (InsCommon.Ins.checkJewel(-InsJewelSkilll.JewelSkill.agetSkillList[JewelSkillIndex].cCostForSKill))
        {
            InsCommon.Ins.changeJewel(-InsJewelSkilll.JewelSkill.agetSkillList[JewelSkillIndex].cCostForSKill);
            updateJewel();
            StartCoroutine(JewelSkillCoroutineIndexOf(JewelSkillIndex));
            SkillButtonList[JewelSkillIndex].interactable = false;
            SkillCoolImageList[JewelSkillIndex].enabled = true;

            // Saves after the jewels are deducted and the button is locked.
            SaveAndLoadData.InsSaveLoad.saveAll();
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Example: a duration of 1.0 gives about ten steps with fill 0, 0.1 up to 0.9, then the fill
    /// drops back to 0.
    /// </summary>
    IEnumerator JewelSkillCoroutine(CommonJewelSkill Input) //실제로 스킬을 사용하는 코루틴, 젬 타입에 따라서 분기됨.
    {
        float TMPcontinueTime = 0f;
        Input.iIsSkillEnable = true;
        TMPcontinueTime = Input.cContinueTime;


        for (float i = 0f; i < Input.cContinueTime; i += 0.1f)
        {
            SkillIngImage[InsJewelSkilll.JewelSkill.getSkillList().IndexOf(Input)].fillAmount = i / Input.cContinueTime;
            // Only the skill at index 2 waits in real time, so its timer keeps going whatever
            // Time.timeScale is; WaitForSeconds for the others follows the scaled clock.
            if (InsJewelSkilll.JewelSkill.getSkillList().IndexOf(Input) == 2)
            {
                yield return StartCoroutine(waitForRealSec(0.1f));
            }
            else
                yield return new WaitForSeconds(0.1f);

            TMPcontinueTime -= 0.1f;
        }
        SkillIngImage[InsJewelSkilll.JewelSkill.getSkillList().IndexOf(Input)].fillAmount = (0f);
        SkillButtonList[InsJewelSkilll.JewelSkill.agetSkillList.IndexOf(Input)].interactable = true;
        SkillCoolImageList[InsJewelSkilll.JewelSkill.agetSkillList.IndexOf(Input)].enabled = false;
        Input.iIsSkillEnable = false;

        StopCoroutine(waitForRealSec(0.1f));

    }
    IEnumerator JewelSkillCoroutineIndexOf(int ListIndex) //실제로 스킬을 사용하는 코루틴, 젬 타입에 따라서 분기됨.
    {
        float TMPcontinueTime = 0f;
        InsJewelSkilll.JewelSkill.agetSkillList[ListIndex].iIsSkillEnable = true;
        TMPcontinueTime = InsJewelSkilll.JewelSkill.agetSkillList[ListIndex].cContinueTime;


        for (float i = 0f; i < InsJewelSkilll.JewelSkill.agetSkillList[ListIndex].cContinueTime; i += 0.1f)
        {
            SkillIngImage[ListIndex].fillAmount = i / InsJewelSkilll.JewelSkill.agetSkillList[ListIndex].cContinueTime;
            if (ListIndex == 2)
            {
                yield return StartCoroutine(waitForRealSec(0.1f));
            }
            else
                yield return new WaitForSeconds(0.1f);

            TMPcontinueTime -= 0.1f;
        }
        SkillIngImage[ListIndex].fillAmount = (0f);
        SkillButtonList[ListIndex].interactable = true;
        SkillCoolImageList[ListIndex].enabled = false;
        InsJewelSkilll.JewelSkill.agetSkillList[ListIndex].iIsSkillEnable = false;

        StopCoroutine(waitForRealSec(0.1f));

    }

    /// <summary>
    /// Checks the unscaled clock once per frame and ends on the first frame at or after the target,
    /// so it can run slightly long.
    /// </summary>
    public static IEnumerator waitForRealSec(float Input)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + Input)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Example: a jewel count of 25 shows as "x25".
    /// </summary>
    public void updateJewel()
    {
        CurrentJewel.text = "x" + InsCommon.Ins.jJewel.ToString();
    }

    /// <summary>
    /// Refreshes the count first so the opened tab shows the current total.
    /// </summary>
    public void enableJewelMiniInformTab()
    {
        updateJewel();
        JewelMiniInformOpenTab.SetActive(true);
        JewelMiniInformClosedTab.SetActive(false);
    }

    public void disableJewelMiniInformTab()
    {
        JewelMiniInformOpenTab.SetActive(false);
        JewelMiniInformClosedTab.SetActive(true);
    }

    /// <summary>
    /// Only the first four skills have buttons; later ones are left alone.
    /// </summary>
    public void disableJewelSkillButton(CommonJewelSkill Input)
    {
        if (InsJewelSkilll.JewelSkill.agetSkillList.IndexOf(Input) < 4)
        {
            SkillButtonList[InsJewelSkilll.JewelSkill.agetSkillList.IndexOf(Input)].interactable = false;
            SkillCoolImageList[InsJewelSkilll.JewelSkill.agetSkillList.IndexOf(Input)].enabled = true;
        }

    }

    public void enableJewelSkillButton(CommonJewelSkill Input)
    {
        if (InsJewelSkilll.JewelSkill.agetSkillList.IndexOf(Input) < 4)
        {
            SkillButtonList[InsJewelSkilll.JewelSkill.agetSkillList.IndexOf(Input)].interactable = true;
            SkillCoolImageList[InsJewelSkilll.JewelSkill.agetSkillList.IndexOf(Input)].enabled = false;
        }
    }
}
