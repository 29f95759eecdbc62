/*
 * Shows one member skill row that is upgraded with money. setContent binds a CommonMemberSkill,
 * and its level, duration, per-level increase and cost drive every later label and button.
 * clickButton, clickMultiTen and clickMultiHund each check the negative total with checkMoney
 * before deducting it. They then add duration and level, scale the cost by (1 +
 * aAdditionalRateOfCost) per level, refresh the tab and this row, play a sound and save. The 10x
 * and 100x buttons appear through enableTenHundButton and hide after two real-time seconds.
 * IsLockContent makes checkUpgradePossibility leave the buttons untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using static InsCommon;
using static InsMemberSkill;


public class MemberContentManager : MonoBehaviour {

	public Image Icon;//아이콘
	public Text Name;//이름, 값
	public Text Stat;//능력치
	public Text LV; //LV
	public Text UpgradeRate; //강화량
	public Text Description;// 이펙트 설명
	public Text UpgradeCost; // 버튼의 글자
	public Button UpgradeButton;//업그레이드 버튼
	public GameObject LockSet; // 잠금 텍스트
	public Text LockSetText;
	bool IsLockContent;
	int LockDisableNum;

	public GameObject MultipleTenButton;// 10회 강화버튼
	public Text MultiTenCostText;
	public Text MultiTenUpRateText;
	public GameObject MultipleHundButton;// 100회 강화 버튼
	public Text MultiHundCostText;
	public Text MultiHundUpRateText;

	CommonMemberSkill ContentSkill;

	//value skill 0

	public void setName(string Aname, string Adescription,int Alv, int Astat)
	{
		Name.text = Aname;
		Stat.text = Adescription;
		LV.text = Alv.ToString ();
		// The N2 format on an int still prints two decimals, so 5 becomes "5.00".
		UpgradeRate.text = Astat.ToString ("N2");
	}

	public void setName(string Aname, string Adescription,int Alv, float Astat, int AbuttonText)
	{
		Name.text = Aname;
		Stat.text = Adescription;
		LV.text = "LV. " + Alv.ToString();
		UpgradeRate.text = "+" + Astat.ToString ("N2") + "초";
		UpgradeCost.text = AbuttonText.ToString ();
	}

	public void setContent(string Aname, CommonMemberSkill MemberSkill)
	{
		Name.text = Aname;
		ContentSkill = MemberSkill;
		LV.text = "Lv. " + MemberSkill.aLV.ToString();
		Stat.text = MemberSkill.aContinuousTimeForSkill.ToString ("N2") +"초";
		UpgradeRate.text = "+" + MemberSkill.aUpgradeRateOfSkill.ToString ();
		UpgradeCost.text = MemberSkill.aCostForUpgrade.ToString ();
	}

	public void setUpgradeContent()
	{
		LV.text = "Lv. " + ContentSkill.aLV.ToString();
		Stat.text = ContentSkill.aContinuousTimeForSkill.ToString ("N2") +"초";
		UpgradeRate.text = "+" + ContentSkill.aUpgradeRateOfSkill.ToString ();
		// Unlike setContent, the cost here is shortened through changeBigNumToChar.
		UpgradeCost.text = InsCommon.Ins.changeBigNumToChar(ContentSkill.aCostForUpgrade);
	}

	public void setDescription(string Input)
	{
		Description.text = Input;
	}

	public void setIcon(string ImagePath)
	{
		Icon.sprite = Resources.Load (ImagePath, typeof (Sprite)) as Sprite;
	}

	public void setLock(int Input)
	{
		LockDisableNum = Input;
		// Only the flag and the label are set here, and the overlay is shown separately by
		// lockedButton.
		LockSetText.text = "김월천 레벨 " + Input + "이상";
		IsLockContent = true;
	}

	//friend score skill 1

	public void setName(int Alv, float Astat,float AbuttonText)
	{
		LV.text = "LV. " + Alv.ToString();
		Stat.text = "+" + Astat.ToString ("N2") + "초";
		UpgradeCost.text = AbuttonText.ToString ();
	}

	//line skill 2

	public void setName(int Alv, float Astat, float UpgradeRatee, float AbuttonText)
	{
		LV.text = "LV. " + Alv.ToString();
		Stat.text = Astat.ToString ("N2");
		UpgradeRate.text = "+" + UpgradeRatee.ToString () + "초"; 
		UpgradeCost.text = AbuttonText.ToString ();
	}

	//업그레이드 가능 여부 판단
	public void checkUpgradePossibility()
	{
		// A locked row keeps whatever button state it already has.
		if (IsLockContent) {
			return;
		}

		if (!ContentSkill.aIsSkillEnable || !InsCommon.Ins.checkMoney (-ContentSkill.aCostForUpgrade)) {
			disableButton ();
		} else if (ContentSkill.aIsSkillEnable && InsCommon.Ins.checkMoney (-ContentSkill.aCostForUpgrade)) {
			enableButton ();
		}
	}//checkContentPossibility

	public void lockedButton()
	{
		// Because IsLockContent is usually set by setLock, the following check returns without
		// changing the button.
		LockSet.SetActive (true);
		checkUpgradePossibility ();
	}

	public void UnlockButton()
	{
		IsLockContent = false;
		LockSet.SetActive (false);

		checkUpgradePossibility ();
	}

	//버튼 활성화
	public void enableButton()
	{
		// If the overlay is visible, UnlockButton clears the flag and the overlay and re-runs the
		// check, which calls back here with the overlay hidden.
		if (LockSet.activeSelf) {
			UnlockButton ();
		}
		UpgradeButton.GetComponent<Button> ().interactable = true;
	}

	//버튼 비활성화
	public void disableButton()
	{
		if (LockSet.activeSelf) {
			UnlockButton ();
		}
		UpgradeButton.GetComponent<Button> ().interactable = false;
	}

	public void clickButton()
	{
		//Skill의 timer를 늘려서 시간을 늘림
		long temp = ContentSkill.aCostForUpgrade;
		if (InsCommon.Ins.checkMoney (-temp)) {
			InsCommon.Ins.changeMoney (-temp);
			ContentSkill.aContinuousTimeForSkill += ContentSkill.aUpgradeRateOfSkill;
			// With cost 100 and rate 0.1 the next cost is 110, truncated toward zero.
			ContentSkill.aCostForUpgrade = (long)(ContentSkill.aCostForUpgrade * (1.0f + ContentSkill.aAdditionalRateOfCost));
			ContentSkill.aLV += 1;
			MemberTabManager.InsMemberTab.checkEveryContentCanUpgradeOrNot ();
			setUpgradeContent();
			checkTenHundButton ();
			AudioController.Play ("Upgrade");
			SaveAndLoadData.InsSaveLoad.saveAll ();
		}
	}//clickButton

	public void clickMultiTen()
	{
		// Restarting the coroutine resets the two-second hide timer, so the buttons stay up two
		// seconds after the last press.
		StopAllCoroutines ();
		StartCoroutine ("disableMultipleButton");

		long TmpCost = ContentSkill.aCostForUpgrade;
		long TenSum = TmpCost;

		// Each of the ten levels is priced on the starting cost times the rate to the power i,
		// with every term truncated. For cost 100 and rate 0.1 that gives 100 + 110 + 121 + 133 +
		// ..., for 1591 in all.
		for (int i = 1; i < 10; i++) {
			TenSum += (long)(TmpCost * Mathf.Pow (1.0f + ContentSkill.aAdditionalRateOfCost, i));
		}
		if (InsCommon.Ins.checkMoney (-TenSum)) {
			InsCommon.Ins.changeMoney (-TenSum);
			ContentSkill.aContinuousTimeForSkill += ContentSkill.aUpgradeRateOfSkill * 10;
			// The cost is raised in one step by the rate to the tenth power, so cost 100 at rate
			// 0.1 becomes 259.
			ContentSkill.aCostForUpgrade = (long)(ContentSkill.aCostForUpgrade * Mathf.Pow (1.0f + ContentSkill.aAdditionalRateOfCost, 10));
			ContentSkill.aLV = ContentSkill.aLV + 10;
			setUpgradeContent();
			MemberTabManager.InsMemberTab.checkEveryContentCanUpgradeOrNot ();
			checkTenHundButton ();
			AudioController.Play ("Upgrade");
			SaveAndLoadData.InsSaveLoad.saveAll ();
		}
	}//clickMultiTen

	public void clickMultiHund()
	{
		StopAllCoroutines ();
		StartCoroutine ("disableMultipleButton");

		long TmpCost = ContentSkill.aCostForUpgrade;
		long HundSum = TmpCost;

		// This uses the same series as clickMultiTen, but over 100 terms, so a high rate can make
		// the sum very large.
		for (int i = 1; i < 100; i++) {
			HundSum += (long)(TmpCost * Mathf.Pow (1.0f + ContentSkill.aAdditionalRateOfCost, i));
		}
		if (InsCommon.Ins.checkMoney (-HundSum)) {
			InsCommon.Ins.changeMoney (-HundSum);
			ContentSkill.aContinuousTimeForSkill += ContentSkill.aUpgradeRateOfSkill * 100;
			ContentSkill.aCostForUpgrade = (long)(ContentSkill.aCostForUpgrade * Mathf.Pow (1.0f + ContentSkill.aAdditionalRateOfCost, 100));
			ContentSkill.aLV = ContentSkill.aLV + 100;
			setUpgradeContent();
			MemberTabManager.InsMemberTab.checkEveryContentCanUpgradeOrNot ();
			checkTenHundButton ();
			AudioController.Play ("Upgrade");
			SaveAndLoadData.InsSaveLoad.saveAll ();
		}
	}//clickMultiHund

	public void checkTenHundButton()
	{
		long TmpCost = ContentSkill.aCostForUpgrade;
		long TenSum = TmpCost;
		long HundSum = TmpCost;
		// One loop builds both totals, and only terms with i below 10 count toward TenSum.
		for (int i = 1; i < 100; i++) {
			if (i < 10) {
				TenSum += (long)(TmpCost * Mathf.Pow (1.0f + ContentSkill.aAdditionalRateOfCost, i));
			}
			HundSum += (long)(TmpCost * Mathf.Pow (1.0f + ContentSkill.aAdditionalRateOfCost, i));
		}

		MultiTenCostText.text = InsCommon.Ins.changeBigNumToChar (TenSum);
		MultiTenUpRateText.text = "+" + (ContentSkill.aUpgradeRateOfSkill * 10).ToString () + "초"; 
		MultiHundCostText.text = InsCommon.Ins.changeBigNumToChar (HundSum);
		MultiHundUpRateText.text = "+" + (ContentSkill.aUpgradeRateOfSkill * 100).ToString () + "초"; 
		// Each multi button is interactable exactly when its full total is affordable.
		if (!InsCommon.Ins.checkMoney (- TenSum)) {
			MultipleTenButton.GetComponent<Button> ().interactable = false;
		} else if (InsCommon.Ins.checkMoney (-TenSum)) {
			MultipleTenButton.GetComponent<Button> ().interactable = true;
		}
		if (!InsCommon.Ins.checkMoney (- HundSum)) {
			MultipleHundButton.GetComponent<Button> ().interactable = false;
		} else if (InsCommon.Ins.checkMoney (-HundSum)) {
			MultipleHundButton.GetComponent<Button> ().interactable = true;
		}
	}

	public void enableTenHundButton()
	{
		// The multi buttons are offered only while the single upgrade button is interactable.
		if (UpgradeButton.interactable) {
			StopAllCoroutines ();
			StartCoroutine ("disableMultipleButton");
			MultipleTenButton.SetActive (true);
			MultipleHundButton.SetActive (true);
			checkTenHundButton ();
		}
	}

	public void immediatelyDisableMultiTenHund()
	{
		MultipleTenButton.SetActive (false);
		MultipleHundButton.SetActive (false);
	}

	IEnumerator disableMultipleButton()
	{
		// waitForRealSec measures realtimeSinceStartup, so the delay ignores Time.timeScale.
		yield return StartCoroutine ((waitForRealSec(2.00f)));
		MultipleTenButton.SetActive (false);
		MultipleHundButton.SetActive (false);
	}//disableMultipleButton

	public static IEnumerator waitForRealSec(float Input)
	{
		float start = Time.realtimeSinceStartup;
		// The loop yields once per frame until Input seconds of real time have passed.
		while (Time.realtimeSinceStartup < start + Input) {
			yield return null;
		}
	}

	public void refreshContent()
	{
		// The multi-button totals are recomputed before the main button is checked against the
		// current money.
		checkTenHundButton ();
		checkUpgradePossibility ();
	}
	/// <summary>
	/// This exposes the lock flag so other code can read or set it without calling setLock or
	/// UnlockButton.
	/// </summary>
	public bool aIsLockContent {
		get {
			return IsLockContent;
		}
		set {
			IsLockContent = value;
		}
	}
}
