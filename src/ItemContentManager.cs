/*
 * Drives one row of the item-upgrade list: it holds one CommonItem and writes its level, stat,
 * next-step gain and upgrade cost into UI texts. setContent must run first, because every later
 * call reads the stored item. ItemTabManager builds the rows and calls checkContentPossibility on
 * each of them to switch its upgrade button. upgradeItem hands the item to InsItem, redraws the
 * row, rechecks every row, refreshes the GP label and then saves.
 */
using UnityEngine;
using UnityEngine.UI;
using static InsCommon;
using static InsItem;
using static InsMemberSkill;

public class ItemContentManager : MonoBehaviour {
	public Text Name;
	public Image IconImage;
	public Text LV;
	public Text MaxLV;
	public Text Stat;
	public Text UpgradeRate;
	public Text Description;
	public Button UpgradeButton;
	public Text ButtonText;
	/// <summary>
	/// Set only by setContent; until then setUpgradeContent, setStat, checkContentPossibility and
	/// upgradeItem have no item to read.
	/// </summary>
	CommonItem ItemSkill;

	public void setContent(CommonItem Item)
	{
		// Store the item before setStat runs, since setStat reads its values from this field and
		// not from its argument.
		ItemSkill = Item;
		// For level 3 of max 10 this shows "LV. 3 / 10".
		LV.text = "LV. " + Item.iItemLV.ToString() + " / " + Item.iItemMaxLV.ToString ();
		setStat (ItemSkill);
		ButtonText.text = InsCommon.Ins.changeBigNumToChar(Item.cCostForUpgrade);
	}

	public void setUpgradeContent()
	{
		// Same display as setContent, redrawn from the stored item after an upgrade has changed
		// its level, stat and cost.
		LV.text = "LV. " + ItemSkill.iItemLV.ToString() + " / " + ItemSkill.iItemMaxLV.ToString ();
		setStat (ItemSkill);
		ButtonText.text  = InsCommon.Ins.changeBigNumToChar(ItemSkill.cCostForUpgrade);
	}

	public void setItemIcon(string Input)
	{
		// Loads a Sprite from a Resources path; if nothing is found, the cast gives null and the
		// icon is cleared.
		IconImage.sprite = Resources.Load (Input, typeof(Sprite)) as Sprite;
	}

	public void setItemDescription(string Input)
	{
		Description.text = Input;
	}

	public void setItemName(string Input)
	{
		Name.text = Input;
	}

	public void setStat(CommonItem Item)
	{
		// Only the pattern comes from the argument; the shown values come from the stored
		// ItemSkill.
		int Pattern = Item.iItemPattern;

		// Each pattern picks a unit and a scale. A disabled item shows a zero stat and offers
		// iItemStat as its gain. An enabled item shows iItemStat and offers uUpgradeRateOfItem.
		// Pattern 0 and unknown patterns leave both texts as they were.
		switch (Pattern) {
		case 0:
			break;
		// Percentage patterns multiply by 100 and format the stat with "N1", which is one decimal.
		// For iItemStat 0.25 the stat reads "25.0%". The rate uses the default ToString, so 0.05
		// reads "+5%".
		case 1:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0%";
				UpgradeRate.text = "+" + (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
			} else {
				Stat.text = (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
				UpgradeRate.text = "+" + (ItemSkill.uUpgradeRateOfItem * 100).ToString () + "%";
			}
			break;
		case 2:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0%";
				UpgradeRate.text = "+" + (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
			} else {
				Stat.text = (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
				UpgradeRate.text = "+" + (ItemSkill.uUpgradeRateOfItem * 100).ToString () + "%";
			}
			break;
		case 3:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0%";
				UpgradeRate.text = "+" + (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
			} else {
				Stat.text = (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
				UpgradeRate.text = "+" + (ItemSkill.uUpgradeRateOfItem * 100).ToString () + "%";
			}
			break;
		case 4:
			if (!ItemSkill.iIsItemEnable) {
				// Raw value with a text suffix, with no scaling by 100.
				Stat.text = "0따봉" ;
				UpgradeRate.text = "+" + ItemSkill.iItemStat.ToString ()+ "따봉";
			} else {
				Stat.text = ItemSkill.iItemStat.ToString ()+ "따봉";
				UpgradeRate.text = "+" + ItemSkill.uUpgradeRateOfItem.ToString ()+ "따봉";
			}
			break;
		case 5:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0노따봉";
				// Patterns 5, 7, 10 and 15 leave out the leading "+" on the rate text.
				UpgradeRate.text = ItemSkill.iItemStat.ToString ()+ "노따봉";
			} else {
				Stat.text = ItemSkill.iItemStat.ToString ()+ "노따봉";
				UpgradeRate.text = ItemSkill.uUpgradeRateOfItem.ToString ()+ "노따봉";
			}
			break;
		case 6:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0%";
				UpgradeRate.text = "+" + (ItemSkill.iItemStat * 100).ToString ("N1") +"%";
			} else {
				Stat.text = (ItemSkill.iItemStat * 100).ToString ("N1") +"%";
				UpgradeRate.text = "+" + (ItemSkill.uUpgradeRateOfItem * 100).ToString () +"%";
			}
			break;
		case 7:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0감소";
				UpgradeRate.text =  ItemSkill.iItemStat.ToString ("N1") + "감소";
			} else {
				Stat.text = ItemSkill.iItemStat.ToString ("N1") + "감소";
				UpgradeRate.text = ItemSkill.uUpgradeRateOfItem.ToString () + "감소";
			}
			break;
		case 8:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0%";
				UpgradeRate.text = "+" + (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
			} else {
				Stat.text = (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
				UpgradeRate.text = "+" + (ItemSkill.uUpgradeRateOfItem * 100).ToString () + "%";
			}
			break;
		case 9:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0초";
				UpgradeRate.text = "+" + ItemSkill.iItemStat.ToString ("N1") + "초";
			} else {
				Stat.text = ItemSkill.iItemStat.ToString ("N1") + "초";
				UpgradeRate.text = "+" + ItemSkill.uUpgradeRateOfItem.ToString () + "초";
			}
			break;
		case 10:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0초";
				UpgradeRate.text = ItemSkill.iItemStat.ToString ("N1") + "초";
			} else {
				Stat.text = ItemSkill.iItemStat.ToString ("N1") + "초";
				UpgradeRate.text = ItemSkill.uUpgradeRateOfItem.ToString () + "초";
			}
			break;
		case 11:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0%";
				UpgradeRate.text = "+" + (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
			} else {
				Stat.text = (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
				UpgradeRate.text = "+" + (ItemSkill.uUpgradeRateOfItem * 100).ToString () + "%";
			}
			break;
		case 12:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0%";
				UpgradeRate.text = "+" + (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
			} else {
				Stat.text = (ItemSkill.iItemStat * 100).ToString ("N1") + "%";
				UpgradeRate.text = "+" + (ItemSkill.uUpgradeRateOfItem * 100).ToString () + "%";
			}
			break;
		case 13:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0개" ;
				UpgradeRate.text = "+" + ItemSkill.iItemStat.ToString ()+ "개";
			} else {
				Stat.text = ItemSkill.iItemStat.ToString ()+ "개";
				UpgradeRate.text = "+" + ItemSkill.uUpgradeRateOfItem.ToString ()+ "개";
			}
			break;
		case 14:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0개" ;
				UpgradeRate.text = "+" + ItemSkill.iItemStat.ToString ()+ "개";
			} else {
				Stat.text = ItemSkill.iItemStat.ToString ()+ "개";
				UpgradeRate.text = "+" + ItemSkill.uUpgradeRateOfItem.ToString ()+ "개";
			}
			break;
		case 15:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0%" ;
				UpgradeRate.text = (ItemSkill.iItemStat *100).ToString ("N1")+ "%";
			} else {
				Stat.text = (ItemSkill.iItemStat *100).ToString ("N1") +"%";
				UpgradeRate.text = (ItemSkill.uUpgradeRateOfItem *100).ToString ()+ "%";
			}
			break;
		case 16:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0%";
				UpgradeRate.text = "+" + (ItemSkill.iItemStat* 100).ToString ("N1") + "%";
			} else {
				Stat.text = (ItemSkill.iItemStat*100).ToString ("N1") + "%";
				UpgradeRate.text = "+" + (ItemSkill.uUpgradeRateOfItem * 100).ToString () + "%";
			}
			break;
		case 17:
			if (!ItemSkill.iIsItemEnable) {
				Stat.text = "0%";
				UpgradeRate.text = "+" + (ItemSkill.iItemStat*100).ToString ("N1") + "%";
			} else {
				Stat.text = (ItemSkill.iItemStat*100).ToString ("N1") + "%";
				UpgradeRate.text = "+" + (ItemSkill.uUpgradeRateOfItem * 100).ToString () + "%";
			}
			break;
		default:
			break;
		}
	}

	public void setUpgradeRate()
	{
	}


	//업그레이드 가능 여부 판단
	public void checkContentPossibility()
	{
		// Patterns 6 to 9 stay locked until aGetNextMemberSkillIndex passes 0, 1, 2 and 3 in turn.
		// At index 2, patterns 8 and 9 are disabled, while patterns 6 and 7 fall through to the
		// level and cost checks.
		if (ItemSkill.iItemPattern == 6 && InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex <= 0) {
			disableButton ();
		}
		else if (ItemSkill.iItemPattern == 7 && InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex <= 1) {
			disableButton ();
		}
		else if (ItemSkill.iItemPattern == 8 && InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex <= 2) {
			disableButton ();
		}
		else if (ItemSkill.iItemPattern == 9 && InsMemberSkill.MemberSkill.aGetNextMemberSkillIndex <= 3) {
			disableButton ();
		}
		else if (ItemSkill.iItemLV >= ItemSkill.iItemMaxLV) {
			disableButton ();
		}
		else if (!InsCommon.Ins.checkGP (-ItemSkill.cCostForUpgrade)) {
			disableButton ();
		} else if (InsCommon.Ins.checkGP (-ItemSkill.cCostForUpgrade)) {
			enableButton ();
		}
	}//checkContentPossibility

	//버튼 활성화
	public void enableButton()
	{
		UpgradeButton.GetComponent<Button> ().interactable = true;
	}

	//버튼 비활성화
	public void disableButton()
	{
		UpgradeButton.GetComponent<Button> ().interactable = false;
	}

	public void upgradeItem()
	{
		// InsItem changes the item's data first, so the redraw that follows shows the new level,
		// stat and cost.
		InsItem.ItemIns.upgradeItem (ItemSkill);
		setUpgradeContent ();
		// Every row is rechecked, because spending GP can leave other rows unable to afford their
		// upgrade.
		ItemTabManager.InsItemTab.checkEveryContentCanUpgradeOrNot();
		ItemTabManager.InsItemTab.updateCurrentGP();
		// Saves only after the data and the UI have been updated.
		SaveAndLoadData.InsSaveLoad.saveAll ();
		AudioController.Play ("Upgrade");
	}

}
