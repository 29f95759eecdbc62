/*
 * Fills one achievement row of the UI from a CommonAchievement and keeps its reward button in step
 * with progress. setContent(CommonAchievement) must run first, because updateContent,
 * updateContentText, setDescription and getReward all read the stored achievement. updateContent
 * refreshes the texts, then enables the button only once progress reaches the limit. getReward
 * claims the reward, refreshes the row, saves, and asks the achievement tab to check again.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchieveContentManager : MonoBehaviour {

    public Image IconImage ;
    public Button GetRewardButton ;
    public Text Name ;
    public Text Description ;
    public Text Reward ;

    /// <summary>
    /// Set only by setContent(CommonAchievement) and null until then, so every method that reads it
    /// needs that call first.
    /// </summary>
    CommonAchievement Achievement;

    public AchieveContentManager()
    {
        
    }

    public void setContent () {
        
    }
    public void setImage(string Input)
    {
        // Loads the sprite by resource path; the result is null when no Sprite asset exists at
        // that path.
        IconImage.sprite = Resources.Load(Input, typeof(Sprite)) as Sprite;
    }
    public void setContent (CommonAchievement Input) {
        Achievement = Input;
        Reward.text = Achievement.aAchievementReward.ToString();
        setDescription(Achievement.aAchievementName);
    }

    public void updateContentText()
    {
        
        Reward.text = Achievement.aAchievementReward.ToString();
        setDescription(Achievement.aAchievementName);
    }

    public void setDescription(string Input)
    {
        // The progress text comes from the stored achievement, not from Input: current and limit
        // are each converted and joined with " / ".
        string TmpProgress = InsCommon.Ins.changeBigNumToChar(Achievement.cCurrentAchievement) + " / " + InsCommon.Ins.changeBigNumToChar(Achievement.aAchievementLimit);
        // Input is matched against fixed keys to pick the title and label; an unknown key leaves
        // Name and Description as they were.
        if (Input == "WalkerKind")
        {
            Name.text = "프로 행인 콜렉터";
            Description.text = "행인 모으기    " + TmpProgress;
        }
        else if (Input == "TouchCount")
        {
            Name.text = "손가락이 아파요";
            Description.text = "터치 하기    " + TmpProgress;
        }
        else if (Input == "MemberKind")
        {
            Name.text = "나는 매력왕";
            Description.text = "맴버 모으기    " + TmpProgress;
        }
        else if (Input == "JewelCount")
        {
            Name.text = "보석 왕";
            Description.text = "보석 모으기    " + TmpProgress;
        }
        else if (Input == "GainGoldCount")
        {
            Name.text = "내가 만수르";
            Description.text = "골드 모으기    " + TmpProgress;
        }
        else if (Input == "DamageCount")
        {
            Name.text = "한번에 한놈씩";
            Description.text = "기본 행사력    " + TmpProgress;
        }
        else if (Input == "SpendMoneyCount")
        {
            Name.text = "지름신 강림";
            Description.text = "골드 사용하기    " + TmpProgress;
        }
        else if (Input == "KillMonsterCount")
        {
            Name.text = "호객왕";
            Description.text = "행인 잡기    " + TmpProgress;
        }
        else if (Input == "KillBossCount")
        {
            Name.text = "프로 판매왕";
            Description.text = "보스행인 잡기    " + TmpProgress;
        }
        else if (Input == "RebirthCount")
        {
            Name.text = "환생 왕";
            // Unlike the other cases, the progress sits between the label and a trailing suffix
            // instead of after spaces.
            Description.text = "환생" + TmpProgress + "번 하기";
        }
        else if(Input == "KillBonusCount")
        {
            Name.text = "보너스는 잡아야지";
            Description.text = "산신령 잡기    " + TmpProgress;
        }
    }

    public void setContent(string nName, string dDescription, long rReward)
    {
        Description.text = dDescription;
        Reward.text = rReward.ToString();
    }
    


    public void updateContent()
    {
        updateContentText();
        // The reward can be claimed once progress meets or passes the limit: 10 of 10 enables the
        // button, while 9 of 10 disables it.
        if (Achievement.cCurrentAchievement >= Achievement.aAchievementLimit)
        {
            enableButton();
        }
        else
        {
            disableButton();
        }
    }

    public void getReward()
    {
        // Claims first, then refreshes the row so the texts and button show the new state before
        // saving and the tab-wide check.
        Achievement.getReward();
        updateContent();
        AudioController.Play("CoinGet");
        SaveAndLoadData.InsSaveLoad.saveAll();
        ButtonManager.InsButtonManager.openJewelGetPopUp();
        AchieveTabManager.insAchieveTab.checkAchieve();
    }
    public void disableButton()
    {
        GetRewardButton.interactable = false;
    }
    public void enableButton()
    {
        GetRewardButton.interactable = true;

    }

}
