/*
 * Builds the jewel-skill list in Awake: one JewelSkillContentManager row for each skill from
 * InsJewelSkilll, followed by two purchase rows. Each time the tab is enabled, it rechecks every
 * skill row and refreshes the jewel label. Other code can reach the tab through the static
 * JewelTab to call updateJewel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using static InsJewelSkilll;
using static InsCommon;

public class JewelSkillTabManager : MonoBehaviour {
	public static JewelSkillTabManager JewelTab;
	public TextMeshProUGUI CurrentJewel;
	public GameObject JewelContent; //프리팹
	public GameObject BuyJewel1000;
	public GameObject BuyJewel3000;
	public GameObject ContentBox;
	List<GameObject> JewelContentList = new List<GameObject>();

	float AddPos = -50.0f;

	void Awake()
	{
		// Set before building, so the rows can reach this tab while they are being created.
		JewelTab = this;
		for (int i = 0; i < InsJewelSkilll.JewelSkill.getSkillList ().Count; i++) {
			// The icon path is taken from getIconPathList at the same index as the skill, so both
			// lists must line up.
			initJewelContent (InsJewelSkilll.JewelSkill.getSkillList () [i], InsJewelSkilll.JewelSkill.getIconPathList [i]);
		}
		initBuyjewelContent ();
	}

	void OnEnable()
	{
		checkAllJewelContent ();
		CurrentJewel.text = InsCommon.Ins.changeBigNumToChar (InsCommon.Ins.jJewel);
	}

	public void checkAllJewelContent()
	{
		for (int i = 0; i < JewelContentList.Count; i++) {
			JewelContentList [i].GetComponent<JewelSkillContentManager> ().checkSkillPossibility ();
		}
	}

	public void initJewelContent(CommonJewelSkill TmpJewelData, string IconPath)
	{
		float temp = 0.0f;
		GameObject go = Instantiate (JewelContent,JewelContent.transform.position, Quaternion.identity) as GameObject;
		// Rows are stacked 50 world units apart from the prefab's position, counted from the rows
		// already built.
		temp = JewelContentList.Count * AddPos;
		go.transform.SetParent (ContentBox.transform);
		go.transform.position = new Vector3 (go.transform.position.x, go.transform.position.y + temp, go.transform.position.z  );
		go.transform.localScale = JewelContent.transform.localScale;
		go.GetComponent<JewelSkillContentManager> ().setContent (TmpJewelData);
		go.GetComponent<JewelSkillContentManager> ().setImage (IconPath);
		JewelContentList.Add (go);
	}

	public void initBuyjewelContent()
	{
		float temp = 0.0f;
		GameObject go = Instantiate (BuyJewel1000, BuyJewel1000.transform.position, Quaternion.identity) as GameObject;
		// The purchase rows go directly below the skill rows: with 5 skills, they are placed at
		// -250 and -300. They are not added to JewelContentList, so checkAllJewelContent never
		// visits them.
		temp = JewelContentList.Count * AddPos;
		go.transform.SetParent (ContentBox.transform);
		go.transform.position = new Vector3 (go.transform.position.x, go.transform.position.y + temp, go.transform.position.z  );
		go.transform.localScale = BuyJewel1000.transform.localScale;
		GameObject go2 = Instantiate (BuyJewel3000, BuyJewel3000.transform.position, Quaternion.identity) as GameObject;
		temp = (JewelContentList.Count + 1) * AddPos;
		go2.transform.SetParent (ContentBox.transform);
		go2.transform.position = new Vector3 (go2.transform.position.x, go2.transform.position.y + temp, go2.transform.position.z  );
		go2.transform.localScale = BuyJewel3000.transform.localScale;
	}

	public void updateJewel()
	{
		CurrentJewel.text = InsCommon.Ins.changeBigNumToChar (InsCommon.Ins.jJewel);
	}

}
