/*
 * Drives one row of the walker ability list: it fills the row's texts, keeps the matching
 * CommonWalkerAbility record and performs upgrades against shared money. setContent has to run
 * first, because it finds the record by name in InsWalkerAbility's list, and every later upgrade,
 * refresh and cost check reads that record. An upgrade spends money, changes the record, redraws
 * the row and then asks WalkerAbilityTabManager to recheck every row's button. The pattern number
 * picks the name label, the stat format and the description prefix, and pattern 15 turns gold into
 * jewels.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WalkerAbilityContentManager : MonoBehaviour
{
    public Image IconImage;
    public Text Name;
    string AbilityName;
    public Text LV;
    public Text Stat;
    public Text StatUR;
    public Text Description;
    public Text Cost;
    public Button UpgradeButton;
    public GameObject Lockset;
    public Text LockLimitNumText;
    /// <summary>
    /// This is the record matched by AbilityName in setContent. upgradeAbility writes level, stat
    /// and cost changes into it.
    /// </summary>
    CommonWalkerAbility TmpWalkerAb;

    private void Awake()
    {

    }

    /// <summary>
    /// The initial texts come from the passed values, not from the record. For example, the level
    /// shows as "LV. 3 / 10" for level 3 of 10.
    /// </summary>
    public void setContent(string nName, int lLV, int mMaxLV, int pPattern, float sStat, float sStatUR, long cCost)
    {
        AbilityName = nName;
        TmpWalkerAb = InsWalkerAbility.WalkerAbilityIns.aAbilityList.Find(x => x.aAbilityName == AbilityName);
        setName(pPattern);
        LV.text = "LV. " + lLV.ToString() + " / " + mMaxLV.ToString();
        setStat(pPattern, sStat);
        StatUR.text = sStatUR.ToString() ;
        Description.text = setDescription(pPattern);
        Cost.text = cCost.ToString();
    }

    public void setContent(CommonWalkerAbility Input)
    {

    }

    /// <summary>
    /// Redraws level, stat, rate and cost from the record after a change. The stat is always shown
    /// with two decimals here, whatever the pattern.
    /// </summary>
    public void setUpgradeContent()
    {
        LV.text = "LV. " + TmpWalkerAb.aAbilityLV.ToString() + " / " + TmpWalkerAb.aAbilityMaxLV.ToString();
        Stat.text = TmpWalkerAb.aAbilityStat.ToString("N2"); 
        StatUR.text = TmpWalkerAb.aAbilityUpgradeRate.ToString();
        Cost.text = TmpWalkerAb.uUpgradeCost.ToString();
    }

    public void setStat(int Input, float Statt)
    {
        // These patterns show the raw stat with two decimals, so 1.5 becomes "1.50". Every other
        // pattern is shown as a percentage, so 0.05 becomes "5%".
        if(Input == 2 || Input == 3 || Input == 8 || Input == 9 || Input == 11 || Input == 13 || Input == 14)
        {
            Stat.text = Statt.ToString("N2");
        }
        else
        {
            Stat.text = (Statt*100).ToString() + "%";
        }
    }

    public void setName(int Input)
    {
        switch (Input)
        {
            case 0:
                Name.text = "스킬없음";
                break;
            case 1:
                Name.text = "자동공격력 증가";
                break;
            case 2:
                Name.text = "자동공격 딜레이 감소";
                break;
            case 3:
                Name.text = "스턴 시간 증가";
                break;
            case 4:
                Name.text = "5%확률로 개그력 증가";
                break;
            case 5:
                Name.text = "5%확률로 코인획득량 증가";
                break;
            case 6:
                Name.text = "미정";
                break;
            case 7:
                Name.text = "산신령 코인획득량 증가";
                break;
            case 8:
                Name.text = "따봉 획득량 증가";
                break;
            case 9:
                Name.text = "따봉 감소량 증가";
                break;
            case 10:
                Name.text = "2번째 맴버 기술범위 증가";
                break;
            case 11:
                Name.text = "3번째 맴버 기술속도 증가";
                break;
            case 12:
                Name.text = "4번째 맴버 기술범위 증가";
                break;
            case 13:
                Name.text = "5번째 맴버 기술효과 증가";
                break;
            case 14:
                Name.text = "모아누르기 개그력 증가";
                break;
            case 15:
                Name.text = "골드로 다이아 구매";
                break;
            default:
                Name.text = "스킬 없음";
                break;
        }
    }
    /// <summary>
    /// Pattern 15 gets its own prefix, and every other pattern shares the second one.
    /// </summary>
    public string setDescription(int input)
    {
        if(input == 15)
        {
            return "구매: ";
        }
        else
        {
            return "증가치: ";
        }
    }
    public void setImage(string input)
    {
        IconImage.sprite = Resources.Load(input, typeof(Sprite)) as Sprite;
    }

    public void setLockText(int Input)
    {
        LockLimitNumText.text = "스테이지 " + Input.ToString() + "에 오픈";
    }

    public void upgradeAbility()
    {
        // The cost is read before spending. checkMoney receives the same negative amount that
        // changeMoney then applies, and nothing changes if the check fails.
        long tmp = TmpWalkerAb.uUpgradeCost;

        if (InsCommon.Ins.checkMoney(-tmp))
        {
            InsCommon.Ins.changeMoney(-tmp);

            // For pattern 15, the current stat is truncated to a whole number and added to jewels
            // before the stat rises. With stat 10 and rate 5, the first purchase grants 10 jewels
            // and the next grants 15.
            if (TmpWalkerAb.aAbilityPattern == 15)
            {
                InsCommon.Ins.jJewel += (long)TmpWalkerAb.aAbilityStat;
                TmpWalkerAb.aAbilityStat += TmpWalkerAb.aAbilityUpgradeRate;
                TmpWalkerAb.uUpgradeCost += TmpWalkerAb.uUpgradeCostAddRate;
                TmpWalkerAb.aAbilityLV++;
                TmpWalkerAb.iIsAbilityEnable = true;
                AudioController.Play("Upgrade");
                setUpgradeContent();
                WalkerAbilityTabManager.InsWalkerAbilityTab.checkAllContentUpgradePossible();

                // This check runs after the row recheck, because checkAllContentUpgradePossible
                // enables this button whenever money is enough. A maxed row therefore ends that
                // pass disabled.
                if (TmpWalkerAb.aAbilityLV >= TmpWalkerAb.aAbilityMaxLV)
                {
                    disableButton();
                }
            }
            else
            {
                // Below level 1, a purchase only unlocks the ability: the level becomes 1 while
                // stat and cost stay the same. The first paid upgrade after that is the first to
                // raise them.
                if (TmpWalkerAb.aAbilityLV < 1)
                {
                    TmpWalkerAb.aAbilityLV++;
                    TmpWalkerAb.iIsAbilityEnable = true;
                    AudioController.Play("Upgrade");
                    setUpgradeContent();
                    WalkerAbilityTabManager.InsWalkerAbilityTab.checkAllContentUpgradePossible();

                }
                else
                {
                    TmpWalkerAb.aAbilityStat += TmpWalkerAb.aAbilityUpgradeRate;
                    TmpWalkerAb.uUpgradeCost += TmpWalkerAb.uUpgradeCostAddRate;
                    TmpWalkerAb.aAbilityLV++;
                    setUpgradeContent();
                    AudioController.Play("Upgrade");
                    WalkerAbilityTabManager.InsWalkerAbilityTab.checkAllContentUpgradePossible();
                    // Same ordering as the pattern 15 branch: disable after the recheck so that
                    // reaching max level wins.
                    if (TmpWalkerAb.aAbilityLV >= TmpWalkerAb.aAbilityMaxLV)
                    {
                        disableButton();
                    }
                }
            }
        }
    }

    public void disableButton()
    {
        UpgradeButton.GetComponent<Button>().interactable = false;
    }

    public void enableButton()
    {
        UpgradeButton.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Sets the button from affordability alone, without regard to level.
    /// </summary>
    public void checkUpgradeOrNot()
    {
        long tmp = TmpWalkerAb.uUpgradeCost;
        if (!InsCommon.Ins.checkMoney(-tmp))
        {
            disableButton();
        }
        else if(InsCommon.Ins.checkMoney(-tmp))
        {
            enableButton();
        }
    }

    public void enableLockSet()
    {
        Lockset.SetActive(true);
    }

    public void disableLockSet()
    {
        Lockset.SetActive(false);
    }
    public string aAbilityName
    {
        get { return AbilityName; }
    }
}
