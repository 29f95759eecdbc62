/*
 * Drives one row of the auto-income list. It holds a single CommonAutoGetMoney entry, fills the
 * row's texts, icon and name from that entry and from game data, and sets the upgrade button and
 * lock overlay to match the entry's state. setContent must run before the other methods, because
 * every later call reads the stored entry. An upgrade click spends money through InsAutoGetMoney,
 * refreshes this row, and then asks AutoGetMoneyManager to recheck every row.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class AutoGetMoneyContentManager : MonoBehaviour {

    public Image Icon;
    public Text Name;
    public Text LV;
    public Text MaxLV;

    public Text TakeTime;
    public Text CurrentReward;
    public Text RewardUpgrageRate;

    public Text Cost;

    public Slider TimeGauge;

    public Button UpgradeButton;

    public GameObject Lockset;
    public Text LocksetComment;

    /// <summary>
    /// This is the same object as the matching item in InsAutoGetMoney's list, since
    /// CommonAutoGetMoney is a class, so changes made here (such as opening it) also show up there.
    /// </summary>
    private CommonAutoGetMoney ContentSkill;

    private GDEWalkerCommentData WalkerCommentDT;

    private float TmpTicTocTime;

    public void setContent(CommonAutoGetMoney Input)
    {
        ContentSkill = Input;
        setName();
        LV.text = "Lv." + Input.aLV;
        MaxLV.text = "Max " + Input.aMaxLV;

        // Seconds are shown as an hh:mm:ss string; for example, 3725 seconds shows as 01:02:05.
        TakeTime.text = System.TimeSpan.FromSeconds(Input.aTakedTime).ToString(@"hh\:mm\:ss");
        TmpTicTocTime = ContentSkill.aTakedTime;

        CurrentReward.text = Input.aBaseReward.ToString() + " / 초";
        RewardUpgrageRate.text = "+" + InsCommon.Ins.changeBigNumToChar(Input.aRewardIncreaseAmount);

        Cost.text = InsCommon.Ins.changeBigNumToChar(Input.aBaseCost);
    }


    public void setIcon( string WalkerPath )
    {
        WalkerPath = "6.Prefeb/WalkerPrefeb/" + WalkerPath;
        GameObject sIcon = Resources.Load(WalkerPath, typeof(GameObject)) as GameObject;
        // The prefab's sprite name is cut to its first three characters, and that prefix names the
        // icon sprite loaded from the image folder.
        string IconName = sIcon.GetComponent<SpriteRenderer>().sprite.name;
        IconName = IconName.Substring(0, 3);
        Icon.sprite = Resources.Load("5.Image/WalkerImage/" + IconName, typeof(Sprite)) as Sprite;

    }

    public void setName()
    {


        // The comment-data key is the entry name with "1" appended. Only the description text
        // before the first '(' becomes the shown name, and if there is no '(' the whole
        // description is used.
        string Wname = ContentSkill.aName + "1";
        DataManager.InsDataManager.setWalkerCommentData(Wname);
        WalkerCommentDT = DataManager.InsDataManager.getWalkerCommentData();
        string[] tmpName = new string[20];
        tmpName = WalkerCommentDT.SimpleDescription.Split('(');
        Name.text = tmpName[0];

    }

    public void setLockset( int Input )
    {
        LocksetComment.text = Input + " Day 오픈";
    }

    /// <summary>
    /// Only the level, reward, increase and cost are refreshed; the max level and time texts set in
    /// setContent stay as they were.
    /// </summary>
    public void updateContent()
    {
        LV.text = "Lv."+ ContentSkill.aLV;
        CurrentReward.text = ContentSkill.aBaseReward.ToString()+" / 초";
        RewardUpgrageRate.text = "+"+ InsCommon.Ins.changeBigNumToChar(ContentSkill.aRewardIncreaseAmount);
        Cost.text = InsCommon.Ins.changeBigNumToChar(ContentSkill.aBaseCost);
    }

    public void upgradeButtonClick()
    {
        InsAutoGetMoney.AutoGetMoneyIns.upgradeSkill(ContentSkill);
        // The row is refreshed after the upgrade because upgradeSkill changes the level, reward
        // and cost on this shared entry; the save comes after that change.
        updateContent();
        AutoGetMoneyManager.insAutoGetMoneyManager.checkAllContent();
        SaveAndLoadData.InsSaveLoad.saveAll();
        AudioController.Play("Upgrade");
    }

    /// <summary>
    /// A locked entry shows the overlay and returns. An opened entry gets a disabled button when
    /// the money check on its negated cost fails or its level is at or above the maximum, and an
    /// enabled button otherwise.
    /// </summary>
    public void checkContent()
    {
        if (!ContentSkill.aIsOpened)
        {
            enableLock();
            return;
           
        }
        else if ((ContentSkill.aIsOpened && !InsCommon.Ins.checkMoney(-ContentSkill.aBaseCost)) || ContentSkill.aLV >= ContentSkill.aMaxLV)
        {
            disableButton();
        }
        else if (ContentSkill.aIsOpened && InsCommon.Ins.checkMoney(-ContentSkill.aBaseCost) && ContentSkill.aLV < ContentSkill.aMaxLV)
        {
            enableButton();
        }

    }

    public void enableLock()
    {
        Lockset.SetActive(true);
        UpgradeButton.interactable = false;
    }

    public void disableLock()
    {
        // The shared entry is marked opened before the recheck, so checkContent takes an opened
        // branch instead of showing the lock again.
        ContentSkill.aIsOpened = true;
        Lockset.SetActive(false);

        checkContent();
    }

    public void enableButton()
    {
        UpgradeButton.interactable = true;
    }

    public void disableButton()
    {
        UpgradeButton.interactable = false;
    }

    public CommonAutoGetMoney aContentGetMSkill
    {
        get { return ContentSkill; }
    }

}
