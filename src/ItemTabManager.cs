/*
 * Builds the item-upgrade list once in Awake, making one ItemContentManager row for each entry of
 * InsItem's item list, and keeps the rows so it can recheck them later. Each time the tab is
 * enabled, it refreshes the GP label and every row's upgrade button. Rows call back through the
 * static InsItemTab after an upgrade.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using static InsCommon;
using static InsItem;

public class ItemTabManager : MonoBehaviour {
	public static ItemTabManager InsItemTab;
	public GameObject ItemContentPrefeb;
	public GameObject ContentBox;
	public TextMeshProUGUI CurrentGP;
	List<GameObject> ItemContentList = new List<GameObject>();
	float AddPos = -50.0f;

	void Awake()
	{
		// The static reference is set before the rows are built, so a row can reach this manager.
		InsItemTab = this;
		initItemContent ();
	}
	void OnEnable()
	{
		CurrentGP.text = InsCommon.Ins.changeBigNumToChar (InsCommon.Ins.gGP);
		checkEveryContentCanUpgradeOrNot ();
	}

	public void initItemContent()
	{
		float temp = 0.0f;
		// The name, image path and description lists are read at the same index as iItemList, so
		// each must hold at least as many entries.
		for (int i = 0; i < InsItem.ItemIns.iItemList.Count; i++) {
			Debug.Log (ItemIns.iItemList.Count);
			GameObject go = Instantiate (ItemContentPrefeb, ItemContentPrefeb.transform.position, Quaternion.identity) as GameObject;
			// Each new row sits 50 world units below the one before it, so the third row is moved
			// by -100. The offset counts rows that already exist, so calling this again places the
			// new rows below them.
			temp = ItemContentList.Count * AddPos;
			go.transform.SetParent (ContentBox.transform);
			go.transform.position = new Vector3 (go.transform.position.x, go.transform.position.y + temp, go.transform.position.z);
			go.transform.localScale = ItemContentPrefeb.transform.localScale;
			go.GetComponent<ItemContentManager> ().setContent (InsItem.ItemIns.iItemList [i]);
			go.GetComponent<ItemContentManager> ().setItemName (InsItem.ItemIns.iItemNameList [i]);
			go.GetComponent<ItemContentManager> ().setItemIcon (InsItem.ItemIns.iItemImagePath [i]);
			go.GetComponent<ItemContentManager> ().setItemDescription (InsItem.ItemIns.iItemDescription [i]);
			ItemContentList.Add (go);
		}//Content Generate
	}

	//업그레이드 가능 여부 판별
	public void checkEveryContentCanUpgradeOrNot()
	{
		// Runs each row's button check, which depends on the current GP and on member-skill
		// progress.
		for (int i = 0; i < ItemContentList.Count; i++) {
			ItemContentList [i].GetComponent<ItemContentManager> ().checkContentPossibility ();
		}
	}

	public void updateCurrentGP()
	{
		CurrentGP.text = InsCommon.Ins.changeBigNumToChar (InsCommon.Ins.gGP);
	}

}
