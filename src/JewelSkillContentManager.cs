/*
 * Shows one skill entry bought with jewels. setContent(CommonJewelSkill) stores the skill that
 * checkSkillPossibility and startJewelSkill read, so it must run before either of them.
 * startJewelSkill spends the cost, then either hands the skill to JewelSkillManager (pattern 0) or
 * grants GP and opens the medal popup (pattern 1). After that it refreshes the whole jewel tab.
 */
using UnityEngine;
using UnityEngine.UI;
using static InsCommon;
using static InsJewelSkilll;


public class JewelSkillContentManager : MonoBehaviour {
	public Image IconImage;
	public Text Name;
	string SkillName;
	public Text Description;
	public Button UpgradeButton;
	public Text ButtonText;
	public GameObject LockSet;
	CommonJewelSkill JewelSkill;

	/// <summary>
	/// This overload fills only the labels and leaves JewelSkill unset.
	/// </summary>
	public void setContent(string nName, string dDescription, long cCost)
	{
		SkillName = nName;
		Name.text = SkillName;
		Description.text = dDescription;
		ButtonText.text = cCost.ToString ();
	}

	public void setContent(CommonJewelSkill Input)
	{
		JewelSkill = Input;
		SkillName = Input.sSkillName;
		Name.text = SkillName;
		ButtonText.text = Input.cCostForSKill.ToString ();
	}

	public void setUpgradeContent()
	{
	}

	public void setImage(string Input)
	{
		IconImage.sprite = Resources.Load (Input, typeof(Sprite)) as Sprite;
	}

	public void checkSkillPossibility()
	{
		if (JewelSkill.iIsSkillEnable) {
			disableButton ();
		}
		// checkJewel receives the negative cost, which is the same change that changeJewel later
		// applies in startJewelSkill.
		if (!InsCommon.Ins.checkJewel (-JewelSkill.cCostForSKill)) {
			lockButton ();
		} 
		// This is reached only when the skill is not yet enabled and the jewels cover the cost.
		if (!JewelSkill.iIsSkillEnable && InsCommon.Ins.checkJewel (-JewelSkill.cCostForSKill)) {
			enableButton ();
		}
	}

	public void lockButton()
	{
		LockSet.SetActive (true);
		UpgradeButton.GetComponent<Button> ().interactable = false;
	}

	//버튼 활성화
	public void enableButton()
	{
		if (LockSet.activeSelf) {
			LockSet.SetActive (false);
		}
		UpgradeButton.GetComponent<Button> ().interactable = true;
	}

	//버튼 비활성화
	public void disableButton()
	{
		if (LockSet.activeSelf) {
			LockSet.SetActive (false);
		}
		UpgradeButton.GetComponent<Button> ().interactable = false;
	}

	public void startJewelSkill()
	{
		if (InsCommon.Ins.checkJewel (-JewelSkill.cCostForSKill)) {
			InsCommon.Ins.changeJewel (-JewelSkill.cCostForSKill);

			if (JewelSkill.aJewelPattern == 0) {
				JewelSkillManager.JSManager.startJewelSkill (JewelSkill);
			}
			if (JewelSkill.aJewelPattern == 1) {
				// The skill's stat is truncated to a long and added as GP.
				InsCommon.Ins.changeGP ((long)JewelSkill.sSkillStat);
				AudioController.Play ("CoinGet");
				GameObject tmp = ButtonManager.InsButtonManager.JewelGetPopUp;
				tmp.SetActive (true);
				tmp.GetComponent<JewelGetPopUpManager>().setMedalText(1);
				tmp.GetComponent<JewelGetPopUpManager> ().setIcon ("medal");
			}
			// This runs for any pattern once the jewels have been deducted.
			JewelSkillTabManager.JewelTab.updateJewel ();
			JewelSkillTabManager.JewelTab.checkAllJewelContent ();
		} else {
			return;
		}
	}
}
