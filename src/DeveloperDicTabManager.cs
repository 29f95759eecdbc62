/*
 * Builds the developer panel's entries on the first time the panel is enabled. Three developer
 * comment records are fetched by key, and three image paths are listed in the same order.
 * initDevelopContent then clones the prefab once per index, giving each clone DataList[i] and
 * ImagePath[i].
 */
using System.Collections.Generic;
using UnityEngine;

public class DeveloperDicTabManager : MonoBehaviour
{

    public GameObject DeveloperContentPrefeb;
    public GameObject ContentBox;
    GameDataEditor.GDEDeveloperCommentData DeveloperData;
    List<GameObject> ContentList = new List<GameObject>();
    List<GameDataEditor.GDEDeveloperCommentData> DataList = new List<GameDataEditor.GDEDeveloperCommentData>();
    List<string> ImagePath = new List<string>();

    /// <summary>
    /// Run counter for OnEnable: only the first enable passes the check, so re-opening the panel
    /// neither refetches data nor clones a second set of entries.
    /// </summary>
    int AtOnce = 0;
    void OnEnable()
    {
        if (AtOnce < 1)
        {
            AtOnce++;
            DataList.Add(DataManager.InsDataManager.setGetDeveloperData("Fennorio"));
            DataList.Add(DataManager.InsDataManager.setGetDeveloperData("Evvetia"));
            DataList.Add(DataManager.InsDataManager.setGetDeveloperData("Ralnerel"));
            ImagePath.Add("5.Image/DeveloperImage/Developer1");
            ImagePath.Add("5.Image/DeveloperImage/Developer2");
            ImagePath.Add("5.Image/DeveloperImage/Developer3");

            initDevelopContent();
        }
    }

    public void initDevelopContent()
    {
        // The count is fixed at 3, so DataList and ImagePath must each hold at least three items
        // in matching order, or the indexing below throws.
        for (int i = 0; i < 3; i++)
        {
            GameObject Tmp = Instantiate(DeveloperContentPrefeb, DeveloperContentPrefeb.transform.position, Quaternion.identity) as GameObject;
            Tmp.transform.SetParent(ContentBox.transform);
            Tmp.transform.localScale = DeveloperContentPrefeb.transform.localScale;
            Tmp.GetComponent<DeveloperDicContent>().setContent(DataList[i]);
            Tmp.GetComponent<DeveloperDicContent>().setIcon(ImagePath[i]);
            ContentList.Add(Tmp);
        }
    }

}
