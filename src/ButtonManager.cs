/*
 * Drives the game's UI panels from button listeners. Opening a scroll view or the option set
 * pauses the game by setting Time.timeScale to 0 and raising the static IsOnScroll flag, and
 * closing a panel sets it back to 1. slipScrollView works as a layered back action: it first
 * closes a walker or story detail box registered through setDetailBox or setStoryDetail, and only
 * then hides every panel. Other listeners grant jewels and show the jewel pop-up, upgrade hero
 * skills and refresh the ability tab, or save through SaveAndLoadData before quitting or returning
 * to play.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour {
    public GameObject FirstScroll;
    public GameObject SecondScroll;
    public GameObject ThirdScroll;
    public GameObject ForthScroll;
    public GameObject DicTab;

    public GameObject OptionSet;
    public GameObject AchieveSet;
    public GameObject JewelSkillInform;
    public GameObject TutoSet;
    public GameObject StoryDicSet;
    public GameObject DeveloperDic;
    public GameObject ADset;
    public GameObject QuitSet;
    public GameObject SoundSet;

    public GameObject JewelGetPopUp;
    public GameObject StatisticsSet;
    public GameObject QASet;

    /// <summary>
    /// Detail boxes registered by setDetailBox and setStoryDetail, which slipScrollView closes
    /// before touching any panel.
    /// </summary>
    GameObject DetailSet;
    GameObject StoryDetailSet;
    bool isStoryDetailOn = false;
    bool IsDetailSetOn = false;
    /// <summary>
    /// Tracks whether a panel opened through this class is showing; setOptionSet and backToGame
    /// read it to choose between opening and closing, and whether to unpause.
    /// </summary>
    bool IsSomeScrollviewOpen = false;
    /// <summary>
    /// Static so other scripts can check whether a panel is up without a reference to this
    /// instance.
    /// </summary>
    public static bool IsOnScroll = false;

    //InAppPurchase
    public void openInappJewelPopUp(int input) // Input : 0 - 30 jewel, 1 - 100 jewel
    {
        // Both branches differ only in the amount, and any other input does nothing.
        if(input == 0)
        {
            // The jewel count changes first so the two updateJewel calls below display the new
            // total.
            InsCommon.Ins.changeJewel(30);
            JewelGetPopUp.SetActive(true);
            JewelGetPopUp.GetComponent<JewelGetPopUpManager>().setJewelText(30);
            JewelSkillTabManager.JewelTab.updateJewel();
            JewelSkillManager.JSManager.updateJewel();
            AudioController.Play("CoinGet");
        }
        else if(input == 1)
        {
            InsCommon.Ins.changeJewel(100);
            JewelGetPopUp.SetActive(true);
            JewelGetPopUp.GetComponent<JewelGetPopUpManager>().setJewelText(100);
            JewelSkillTabManager.JewelTab.updateJewel();
            JewelSkillManager.JSManager.updateJewel();
            AudioController.Play("CoinGet");
        }
    }
    
    /// <summary>
    /// Assigned in Awake, so it holds whichever ButtonManager awoke last.
    /// </summary>
    public static ButtonManager InsButtonManager = null;

    private void Awake()
    {
        InsButtonManager = this;
    }

    /// <summary>
    /// Toggles the given panel: hiding it unpauses the game, showing it pauses it through
    /// timeScale.
    /// </summary>
    public void setScrollView(GameObject input)
{
        if (input.activeSelf)
        {
            input.SetActive(false);
            IsOnScroll = false;
            Time.timeScale = 1;
            IsSomeScrollviewOpen = false;
        }
        else
        {
            input.SetActive(true);
            IsOnScroll = true;
            Time.timeScale = 0;
            IsSomeScrollviewOpen = true;
        }
    }

    public void slipScrollView()
    {
        // Each call closes one layer: the walker detail first, then the story detail, and only
        // when neither is open, all panels.
        if(IsDetailSetOn)
        {
            DetailSet.GetComponent<WalkerDetailBoxManager>().closeWalkerDetailBox();
            IsDetailSetOn = false;
        }
        else if(isStoryDetailOn)
        {
            StoryDetailSet.GetComponent<StoryDicDetailManager>().closeTab();
            isStoryDetailOn = false;
        }
        else
        {
            AudioController.Play("Click");
            
            FirstScroll.SetActive(false);
            SecondScroll.SetActive(false);
            ThirdScroll.SetActive(false);
            ForthScroll.SetActive(false);
            DicTab.SetActive(false);

            OptionSet.SetActive(false);
            AchieveSet.SetActive(false);
            TutoSet.SetActive(false);
            StoryDicSet.SetActive(false);
            DeveloperDic.SetActive(false);
            QuitSet.SetActive(false);

            StatisticsSet.SetActive(false);
            QASet.SetActive(false);
            // Normal speed is restored after hiding every panel, whichever one was open.
            Time.timeScale = 1;
            IsOnScroll = false;
            IsSomeScrollviewOpen = false;
        }
    }

    public void openJewelGetPopUp()
    {
        AudioController.Play("CoinGet");
        JewelGetPopUp.SetActive(true);
    }

    /// <summary>
    /// This overload also writes the granted amount into the pop-up, while the parameterless one
    /// leaves the text as it was.
    /// </summary>
    public void openJewelGetPopUp(int Input)
    {
        AudioController.Play("CoinGet");
        JewelGetPopUp.SetActive(true);
        JewelGetPopUp.GetComponent<JewelGetPopUpManager>().setJewelText(Input);
    }

    public void closeJewelGetPopUp()
    {
        JewelGetPopUp.SetActive(false);
    }

    public void setOptionSet()
    {
        // When something is already open, the option button acts as back, so pressing it twice
        // closes the options again.
        if(IsSomeScrollviewOpen)
        {
            slipScrollView();
        }
        else
        {
            OptionSet.SetActive(true);
            IsOnScroll = true;
            Time.timeScale = 0;
            IsSomeScrollviewOpen = true;
        }
    }

    /// <summary>
    /// The input is a child such as a close button, and its parent is the pop-up that gets hidden.
    /// </summary>
    public void closePopUp(GameObject input)
    {
        // While the option set is still showing, the time scale is left unchanged so the game
        // stays paused behind it.
        if (OptionSet.activeSelf)
        {
            input.transform.parent.gameObject.SetActive(false);
            IsOnScroll = false;
            IsSomeScrollviewOpen = false;
        }
        else
        {
            input.transform.parent.gameObject.SetActive(false);
            Time.timeScale = 1;
            IsOnScroll = false;
            IsSomeScrollviewOpen = false;

        }
    }

    public void startEffect(GameObject input)
    {
        input.GetComponent<Animator>().SetTrigger("Pressed");
    }

    //AbilityTab관련 버튼 리스너들
    public void upgradeHeroSkill(int ListIndex)
    {
        // The upgrade runs first so the level, stat, rate and cost read below are the new values.
        InsHeroSkill.HeroSkill.upgradeSkill(ListIndex);
        string temp = "HeroSkill" + ListIndex.ToString();
        Debug.Log(temp);
        int tLv = InsHeroSkill.HeroSkill.getSkillLevel(ListIndex);
        float tStat = InsHeroSkill.HeroSkill.getSkillStat(ListIndex);
        float tUpgradeRate = InsHeroSkill.HeroSkill.getUpgradeRateOfSkill(ListIndex);
        float tCost = InsHeroSkill.HeroSkill.getCostForSkillUpgrade(ListIndex);
        // Content rows are found by the tag HeroSkill plus the index; for example, index 2 looks
        // up the tag HeroSkill2.
        GameObject.FindGameObjectWithTag(temp).GetComponent<AbilityContentManager>().setName(tLv, tStat, tUpgradeRate, tCost);
        // Reaching level 10 on skills 0 to 3 unlocks the next one, so skill 3 at level 10 enables
        // skill 4; index 4 has no successor.
        if (ListIndex < 4)
        {
            if(InsHeroSkill.HeroSkill.getSkillLevel(ListIndex) == 10)
            {
                InsHeroSkill.HeroSkill.setIsSkillEnable(ListIndex + 1,true);
            }
        }
        // Upgrade availability is rechecked because the level and cost have just changed.
        AbilityTabManager.InsAbilityTab.checkEveryContentCanUpgradeOrNot();
        AudioController.Play("Upgrade");
    }

    public void disableButton(Button input)
    {
        input.interactable = false;
    }

    public void showAD()
    {
    }

    public void slipADset()
    {
        ADset.SetActive(false);
        Time.timeScale = 1;
    }

    public void quitGame()
    {
        Time.timeScale = 1;
        SaveAndLoadData.InsSaveLoad.saveAll();
        QuitSet.SetActive(false);
        Debug.Log("QuitGame");
        Application.Quit();
    }

    public void backToGame()
    {
        // An open panel keeps the game paused, and play resumes only when no panel is open.
        if (IsSomeScrollviewOpen)
        {
        }
        else
        {
            Time.timeScale = 1;
        }
        SaveAndLoadData.InsSaveLoad.saveAll();
        QuitSet.SetActive(false);
    }

    public void goToAndroidMarket()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.norrifen.kingofsale");
        // The store page opens every time, but the single jewel reward is granted only while the
        // counter is 0, which it leaves at 1.
        if(InsCommon.Ins.aReviewRequireCount < 1)
        {
            InsCommon.Ins.changeJewel(1);
            openJewelGetPopUp();
            InsCommon.Ins.aReviewRequireCount++;
        }
    }

    public void setDetailBox(GameObject Input)
    {
        // Stored so the next back press closes this box instead of the panels.
        DetailSet = Input;
        IsDetailSetOn = true;
    }

    public void setStoryDetail(GameObject Input)
    {
        StoryDetailSet = Input;
        isStoryDetailOn = true;
    }

    public void tmpShowMeTheMoney()
    {
        // Adds fixed amounts to the currencies: 500000000 money here, and 20 GP and 20 jewels in
        // the next two methods.
        InsCommon.Ins.changeMoney(500000000);
    }

    public void tmpShowMeTheGP()
    {
        InsCommon.Ins.changeGP(20);
    }

    public void tmpShowMeTheJewel()
    {
        InsCommon.Ins.changeJewel(20);
    }

    public bool isSomeScrollviewOpen()
    {
        return IsSomeScrollviewOpen;
    }

    /// <summary>
    /// These properties expose the detail flags so other scripts can set or clear them.
    /// </summary>
    public bool aIsStoryDetailOn
    {
        set { isStoryDetailOn = value; }
        get { return isStoryDetailOn; }
    }
    public bool aIsWalkerDetailOn
    {
        set { IsDetailSetOn = value; }
        get { return IsDetailSetOn; }
    }
}
