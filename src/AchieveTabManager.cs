/*
 * Builds the achievement list view by cloning one entry per achievement in the shared achievement
 * list, and keeps those entries current. Awake records the static instance, fills the image path
 * table, builds the entries and then refreshes them; each later enable refreshes them again.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchieveTabManager : MonoBehaviour {

    public static AchieveTabManager insAchieveTab;
    public GameObject AchieveContent ;

    public GameObject ContentBox ;
    private int ContentCount ;
    /// <summary>
    /// Vertical step between entries; being negative, it stacks each new entry below the previous
    /// one.
    /// </summary>
    private float AddPos = -50f;
    private List<GameObject> ContentList = new List<GameObject>();
    private List<string> ImageList = new List<string>();

    public AchieveTabManager()
    {
        
    }
	void Awake () {
        insAchieveTab = this;
        // Paths are matched to achievements by index, so entry i takes the path at position i
        // here.
        ImageList.Add("5.Image/AchievementImage/0");
        ImageList.Add("5.Image/AchievementImage/1");
        ImageList.Add("5.Image/AchievementImage/2");
        ImageList.Add("5.Image/AchievementImage/3");
        ImageList.Add("5.Image/AchievementImage/4");
        ImageList.Add("5.Image/AchievementImage/5");
        ImageList.Add("5.Image/AchievementImage/6");
        ImageList.Add("5.Image/AchievementImage/7");        
        ImageList.Add("5.Image/AchievementImage/8");
        ImageList.Add("5.Image/AchievementImage/10");
        ImageList.Add("5.Image/AchievementImage/11");
        createAchieve();
        checkAchieve();

    }

    void OnEnable()
    {
        checkAchieve();
    }

    public void createAchieve()
    {
        int i = 0;
        int TmpContentCount = InsAchievement.AchievementIns.aAchieveList.Count;
        float TmpContentPos = 0;
        // Skips building when the entries already made match or exceed the achievement count;
        // ContentCount only grows as entries are added.
        if( ContentCount< TmpContentCount)
        {
            for (i = 0; i < TmpContentCount; i++)
            {
                // The offset comes from the number of entries made so far, e.g. the third entry
                // sits 2 * -50 = -100 below the template.
                TmpContentPos = ContentCount * AddPos;
                GameObject TmpContent = Instantiate(AchieveContent, AchieveContent.transform.position, Quaternion.identity) as GameObject;
                TmpContent.transform.SetParent(ContentBox.transform);
                TmpContent.transform.position = new Vector3(TmpContent.transform.position.x, TmpContent.transform.position.y + TmpContentPos, TmpContent.transform.position.z);
                TmpContent.transform.localScale = AchieveContent.transform.localScale;
                TmpContent.GetComponent<AchieveContentManager>().setContent(InsAchievement.AchievementIns.aAchieveList[i]);
                TmpContent.GetComponent<AchieveContentManager>().setImage(ImageList[i]);
                ContentList.Add(TmpContent);
                ContentCount = ContentCount + 1;
            }
        }
        

    }

    public void checkAchieve()
    {
        // Only entries already created are refreshed, so a call before createAchieve has nothing
        // to update.
        for(int i = 0; i<ContentList.Count;i++ )
        {
            ContentList[i].GetComponent<AchieveContentManager>().updateContent();
        }
    }
}
