/*
 * Drives the hero damage-per-click row: single, tenfold and hundredfold upgrades, plus the pop-up
 * ten and hundred buttons. Each upgrade calls InsCommon's upgrade the matching number of times and
 * reads level, damage, rate and cost back into the labels. It may then unlock the next member,
 * refresh the member tab and multi buttons, play a sound and save. enableTenHundButton shows the
 * multi buttons, and a coroutine hides them after two real-time seconds; each multi upgrade
 * restarts that timer. InsHeroContent holds the most recently awakened instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HeroContentManager : MonoBehaviour {
    
    public static HeroContentManager InsHeroContent;

    public Sprite Icon;
    public Text Name;
    public Text Position;
    public Text Stat;
    public Text LV;
    public Text UpgradeRate;
    public Text ButtonText;
    public Button UpgradeButton;

    public GameObject MultipleTenButton;
    public Text MultiTenCostText;
    public Text MultiTenUpRateText;
    public GameObject MultipleHundButton;
    public Text MultiHundCostText;
    public Text MultiHundUpRateText;

    int MemberSkillIndex;



    private void Awake()
    {
        InsHeroContent = this;
    }

    public void setName(string Aname, string Aposition, string Adescription, int Alv, long Astat)
    {
        Name.text = Aname;
        Position.text = Aposition;
        Stat.text = Adescription;
        LV.text = Alv.ToString();
        Stat.text = Astat.ToString();
    }

    public void setName(string Aname, string Adescription, int Alv, long Astat, long AbuttonText)
    {
        Name.text = Aname;
        Stat.text = Adescription;
        LV.text = "LV. " + Alv;
        UpgradeRate.text = "+" + Astat;
        ButtonText.text = AbuttonText.ToString();
    }

    public void setName(int Alv, long Astat, long AbuttonText)
    {
        LV.text = "LV. " + Alv;
        Stat.text = Astat.ToString();
        ButtonText.text = AbuttonText.ToString();
    }

    /// <summary>
    /// Used after upgrades; the cost arrives already turned into a short string by
    /// changeBigNumToChar.
    /// </summary>
    public void setName(int Alv, long Astat, long UpgradeRatee, string AbuttonText)
    {
        LV.text = "LV. " + Alv;
        Stat.text = Astat.ToString();
        UpgradeRate.text = "+" + UpgradeRatee;
        ButtonText.text = AbuttonText;
    }

    public void upgradeDPC()
    {
        InsCommon.Ins.upgradeDamagePerClick();

        int tLv = InsCommon.Ins.lLv;
        long tStat = InsCommon.Ins.dDamagePerClick;
        long tUpgradeRate = InsCommon.Ins.uUpgradeRate;
        long tCost = InsCommon.Ins.cCost;

        setName(tLv, tStat, tUpgradeRate,InsCommon.Ins.changeBigNumToChar(tCost));
        //Member 개방하는 부분
        if(tLv == InsMemberSkill.MemberSkill.aSkillLimitLV)
        {
            // The enclosing test needs the level to equal the limit exactly. With fewer than four
            // members unlocked, this enables the member at the next index, shows its content and
            // story, and adds 1 to achievement 2. It also raises the limit by 400, e.g. reaching
            // the limit 400 at level 400 unlocks index 0 and moves the limit to 800.
            if(InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex < 4)
            {
                InsMemberSkill.MemberSkill.aGetSkillList[InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex].aIsSkillEnable = true;
                MemberTabManager.InsMemberTab.enableMemberContentAbout(InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex);
                InsMemberSkill.MemberSkill.aSkillLimitLV= InsMemberSkill.MemberSkill.aSkillLimitLV + 400;
                InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex++;
                StoryDicTabManager.InsStoryDicTab.showMemberStory();
                InsAchievement.AchievementIns.aAchieveList[2].addCurrentAchieve(1);
            }
        }
        InsAchievement.AchievementIns.aAchieveList[5].addCurrentAchieve(0);

        // Refreshing after the unlock lets the member tab see the newly enabled content. Saving
        // last stores the level, unlock and new limit together.
        MemberTabManager.InsMemberTab.checkEveryContentCanUpgradeOrNot();
        checkTenHundButton();
        AudioController.Play("Upgrade");
        SaveAndLoadData.InsSaveLoad.saveAll();
    }

    public void upgradeTenDPC()
    {
        // Stopping first restarts the two-second hide timer, so the multi buttons stay shown for
        // two real seconds after the latest press.
        StopAllCoroutines();
        StartCoroutine("disableButton");
        for (int i = 0; i < 10; i++)
        {
            InsCommon.Ins.upgradeDamagePerClick();
        }

        int tLv = InsCommon.Ins.lLv;
        long tStat = InsCommon.Ins.dDamagePerClick;
        long tUpgradeRate = InsCommon.Ins.uUpgradeRate;
        long tCost = InsCommon.Ins.cCost;

        setName(tLv, tStat, tUpgradeRate, InsCommon.Ins.changeBigNumToChar(tCost));

        //Member 개방하는 부분
        if (tLv >= InsMemberSkill.MemberSkill.aSkillLimitLV)
        {
            // Unlike the single upgrade, the enclosing test is >=, so a batch that jumps past the
            // limit still unlocks. Only one member unlocks per call, and any limit still passed is
            // caught on a later upgrade.
            if (InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex < 4)
            {
                InsMemberSkill.MemberSkill.aGetSkillList[InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex].aIsSkillEnable = true;
                MemberTabManager.InsMemberTab.enableMemberContentAbout(InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex);
                InsMemberSkill.MemberSkill.aSkillLimitLV = InsMemberSkill.MemberSkill.aSkillLimitLV + 400;
                InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex++;
                StoryDicTabManager.InsStoryDicTab.showMemberStory();
                InsAchievement.AchievementIns.aAchieveList[2].addCurrentAchieve(1);
            }
        }
        InsAchievement.AchievementIns.aAchieveList[5].addCurrentAchieve(0);

        MemberTabManager.InsMemberTab.checkEveryContentCanUpgradeOrNot();
        checkTenHundButton();
        AudioController.Play("Upgrade");
        SaveAndLoadData.InsSaveLoad.saveAll();
    }
    public void upgradeHundDPC()
    {
        StopAllCoroutines();
        StartCoroutine("disableButton");
        // Same steps as upgradeTenDPC but with a hundred calls; the labels and unlock check run
        // once, after the whole batch.
        for (int i = 0; i < 100; i++)
        {
            InsCommon.Ins.upgradeDamagePerClick();
        }
        int tLv = InsCommon.Ins.lLv;
        long tStat = InsCommon.Ins.dDamagePerClick;
        long tUpgradeRate = InsCommon.Ins.uUpgradeRate;
        long tCost = InsCommon.Ins.cCost;

        setName(tLv, tStat, tUpgradeRate,InsCommon.Ins.changeBigNumToChar(tCost));
        //Member 개방하는 부분
        if (tLv >= InsMemberSkill.MemberSkill.aSkillLimitLV)
        {
            if (InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex < 4)
            {
                InsMemberSkill.MemberSkill.aGetSkillList[InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex].aIsSkillEnable = true;
                MemberTabManager.InsMemberTab.enableMemberContentAbout(InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex);
                InsMemberSkill.MemberSkill.aSkillLimitLV = InsMemberSkill.MemberSkill.aSkillLimitLV + 400;
                InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex++;
                StoryDicTabManager.InsStoryDicTab.showMemberStory();
                InsAchievement.AchievementIns.aAchieveList[2].addCurrentAchieve(1);
            }
        }
        InsAchievement.AchievementIns.aAchieveList[5].addCurrentAchieve(0);

        MemberTabManager.InsMemberTab.checkEveryContentCanUpgradeOrNot();
        checkTenHundButton();
        AudioController.Play("Upgrade");
        SaveAndLoadData.InsSaveLoad.saveAll();
    }

    public void checkUpgradePossibility()
    {
        // A false money check on the negated current cost greys the single upgrade button; true
        // makes it clickable.
        if(!InsCommon.Ins.checkMoney(-InsCommon.Ins.cCost))
        {
        UpgradeButton.GetComponent<Button>().interactable = false;

        }
        else
        {
            UpgradeButton.GetComponent<Button>().interactable = true;
        }
    }

    public void checkTenHundButton()
    {
        long costForTen = 0;
        long costForHund = 0;

        // Totals for 10 and 100 upgrades come from InsCommon. Each button's interactable state
        // follows the money check on its own negated total.
        costForTen = InsCommon.Ins.calculateTotalCostForDPCUpgrade(10);
        costForHund = InsCommon.Ins.calculateTotalCostForDPCUpgrade(100);

        MultiTenCostText.text = InsCommon.Ins.changeBigNumToChar(costForTen);
        MultiHundCostText.text = InsCommon.Ins.changeBigNumToChar(costForHund);

        // The shown gain is the current upgrade rate times the count, e.g. a rate of 5 reads +50
        // and +500.
        MultiTenUpRateText.text = "+" + InsCommon.Ins.uUpgradeRate * 10;
        MultiHundUpRateText.text = "+" + InsCommon.Ins.uUpgradeRate * 100;

        if (!InsCommon.Ins.checkMoney(-costForTen))
        {
            MultipleTenButton.GetComponent<Button>().interactable = false;
        }
        else if (InsCommon.Ins.checkMoney(-costForTen))
        {
            MultipleTenButton.GetComponent<Button>().interactable = true;
        }

        if (!InsCommon.Ins.checkMoney(-costForHund))
        {
            MultipleHundButton.GetComponent<Button>().interactable = false;
        }
        else if (InsCommon.Ins.checkMoney(-costForHund))
        {
            MultipleHundButton.GetComponent<Button>().interactable = true;
        }
    }

    public void enableTenHundButton()
    {
        // The multi buttons pop up only while the single upgrade button is interactable, and the
        // hide timer restarts each time.
        if(UpgradeButton.interactable)
        {
            StopAllCoroutines();
            StartCoroutine("disableButton");
            MultipleTenButton.SetActive(true);
            MultipleHundButton.SetActive(true);
            checkTenHundButton();
        }
    }
    /// <summary>
    /// Hides both multi buttons at once without stopping a pending hide timer, which later sets
    /// them inactive again.
    /// </summary>
    public void immediatelyDisableMultiTenHund()
    {
        MultipleTenButton.SetActive(false);
        MultipleHundButton.SetActive(false);
    }

    /// <summary>
    /// Started by name, so StopAllCoroutines on this behaviour cancels it together with its nested
    /// wait.
    /// </summary>
    IEnumerator disableButton()
    {
        yield return StartCoroutine(waitForRealSec(2.0f));
        MultipleTenButton.SetActive(false);
        MultipleHundButton.SetActive(false);
    }

    /// <summary>
    /// Polls realtimeSinceStartup each frame, so the wait still ends when Time.timeScale is 0. For
    /// example, with start 10.0 and Input 2 it yields until real time reaches 12.0.
    /// </summary>
    public static IEnumerator waitForRealSec(float Input)
    {
        float start = Time.realtimeSinceStartup;

        while (Time.realtimeSinceStartup < start + Input)
        {
            yield return null;
        }
    }
    
    public void refreshHeroContent()
    {
        checkUpgradePossibility();
        checkTenHundButton();
    }

}
