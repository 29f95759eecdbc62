/*
 * Shows a popup the first time a walker or boss type appears, with a typewriter-style description.
 * Types already seen only queue a delayed restart of spawning. SpawnManager.updateData calls
 * checkNewWalker or checkNewBoss, and each first sighting is recorded in InsCommon's shared lists.
 * A first sighting stops spawning, sets SpawnManager's show-box flag and starts ShowNewWalker.
 * closeShowWalkerSet clears the flag and restarts spawning. Spawning cannot resume until then,
 * because startToSpawn returns early while the flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ShowNewWalkerManager : MonoBehaviour
{

    /// <summary>
    /// Assigned in both the constructor and Awake, so other managers can reach the scene instance
    /// through this field.
    /// </summary>
    public static ShowNewWalkerManager InsShowNewWalker;
    public GameObject ShowNewWalkerSet;
    public GameObject TutoSet;
    public Image ShowCard;
    public Image SpotLight;       
    public Image NewWalker;    
    public TMP_Text TMtext;
    
    public Image LeftWalker1;
    public Image LeftWalker2;
    public Image LeftWalker3;
    public Image RightWalker1;
    public Image RightWalker2;
    public Image RightWalker3;

    private Sprite WalkerSprite;
    private string WalkerPath;
    private string WalkerCommentName;
    /// <summary>
    /// Filled by checkNewWalker or checkNewBoss before ShowNewWalker starts, and read only after
    /// the reveal delay.
    /// </summary>
    private GameDataEditor.GDEWalkerCommentData WalkerCommentData;

    Coroutine ShowWalkerCo;

    List<string> IsNewWalker = new List<string>();
    List<string> IsNewBoss = new List<string>();
    /// <summary>
    /// Guards delayedSpawn. It is set by delayedSpawn and by SpawnManager.startToSpawn, and cleared
    /// only by SpawnManager.stopToSpawn, so at most one delayed restart runs between stops.
    /// </summary>
    private bool IsCoroutineRunning = false;
    
    string WalkerCommentText = string.Empty;

    public List<string> WalkerTypeList { get { return InsCommon.Ins.IsNewWalker; } }
    public List<string> BossTypeList { get { return InsCommon.Ins.IsNewBoss; } }
    public bool aIsCorountineRunning { get{ return IsCoroutineRunning; } set{ IsCoroutineRunning = value; } }
    

    public ShowNewWalkerManager()
    {
        InsShowNewWalker = this;
    }

    void Awake()
    {
        InsShowNewWalker = this;        
        TMtext.enableWordWrapping = true;
        TMtext.alignment = TextAlignmentOptions.TopLeft;
    }

    /// <summary>
    /// On a first sighting, the type is recorded, its comment data is loaded, its money skill and
    /// fan ability are unlocked, and the popup is shown. A type already seen instead schedules
    /// spawning to resume.
    /// </summary>
    public void checkNewWalker(string WalkerType)
    {
        if (!InsCommon.Ins.IsNewWalker.Contains(WalkerType))
        {
            // Spawning halts before the popup so no walkers appear behind it.
            stopToSpawnWalker();
            InsCommon.Ins.IsNewWalker.Add(WalkerType);

            WalkerPath = "6.Prefeb/WalkerPrefeb/" + WalkerType;
            // The comment entry key is the type code followed by "1".
            WalkerCommentName = WalkerType + "1";            

            DataManager.InsDataManager.setWalkerCommentData(WalkerCommentName);
            WalkerCommentData = DataManager.InsDataManager.getWalkerCommentData();

            InsAutoGetMoney.AutoGetMoneyIns.openNewMoneySkill(WalkerType);            
            InsWalkerAbility.WalkerAbilityIns.openNewFanAbility(WalkerType);
            

            InsAchievement.AchievementIns.aAchieveList[0].addCurrentAchieve(1);

            // While this flag is set, SpawnManager.startToSpawn returns without starting anything,
            // so a delayedSpawn queued by a later type cannot resume spawning under the popup.
            SpawnManager.InsSpawnManager.setIsShowBox(true);
            ShowWalkerCo = StartCoroutine(ShowNewWalker());
            
        }        
        else if(InsCommon.Ins.IsNewWalker.Contains(WalkerType))
        {
            // Started by name, because StopCoroutine("delayedSpawn") only cancels coroutines that
            // were started by name.
            StartCoroutine("delayedSpawn"); 
        }
    }

    public void checkNewBoss(string BossType)
    {
        if (!InsCommon.Ins.IsNewBoss.Contains(BossType))
        {
            StopCoroutine("delayedSpawn");
            InsCommon.Ins.IsNewBoss.Add(BossType);

            WalkerPath = "6.Prefeb/Boss/" + BossType;           
            WalkerCommentName = BossType + "1";

            DataManager.InsDataManager.setWalkerCommentData(WalkerCommentName);
            WalkerCommentData = DataManager.InsDataManager.getWalkerCommentData();

            StoryDicTabManager.InsStoryDicTab.showBossStory();

            SpawnManager.InsSpawnManager.setIsShowBox(true);
            ShowWalkerCo = StartCoroutine(ShowNewWalker());
        }
        else if (InsCommon.Ins.IsNewBoss.Contains(BossType))
        {
            StartCoroutine("delayedSpawn");
        }
    }
    
    IEnumerator ShowNewWalker()
    {
        if(StoryDicDetailManager.InsStoryDicDetail != null)
        {
            // Waits for an open story detail panel to close first.
            yield return new WaitUntil(() => StoryDicDetailManager.InsStoryDicDetail.aIsStorySetOn == false);
        }

        string[] RandString = new string[6];
        string[] WalkerPaths = new string[6];
        int RandFirst;
        int RandSecond;

        char firstRandChar;
        char SecondRandChar;


        // Random.Range with int arguments excludes the upper bound. The first code therefore takes
        // one of three values and the second one of 26, and each pair is joined and suffixed with
        // "1" to form an image path.
        for (int i = 0; i < 6; i++)
        {
            RandFirst = Random.Range(65, 68);
            RandSecond = Random.Range(65, 91);

            firstRandChar = System.Convert.ToChar(RandFirst);
            SecondRandChar = System.Convert.ToChar(RandSecond);

            RandString[i] = firstRandChar.ToString() + SecondRandChar.ToString();
            WalkerPaths[i] = "5.Image/WalkerImage/" + RandString[i] + "1";            
        }

        // The new walker stays dimmed until the reveal, then turns full white.
        NewWalker.color = new Color (84/255f, 84/255f, 84/255f);

        GameObject temp = Resources.Load(WalkerPath, typeof(GameObject)) as GameObject;
        WalkerSprite = temp.GetComponent<SpriteRenderer>().sprite;
        NewWalker.sprite = WalkerSprite;

        LeftWalker1.sprite = Resources.Load(WalkerPaths[0], typeof(Sprite)) as Sprite;
        RightWalker1.sprite = Resources.Load(WalkerPaths[3], typeof(Sprite)) as Sprite;

        ShowNewWalkerSet.SetActive(true);

        yield return new WaitForSeconds(1.2f);

        if(TutoManager.InsTutomanager != null)
        {
            yield return new WaitUntil(() => TutoManager.InsTutomanager.aIsOnTuto == false);
        }

        SpotLight.enabled = true;
        NewWalker.color = new Color (255/255f, 255/255f, 255/255f);


        WalkerCommentText = "\n" + WalkerCommentData.SimpleDescription + "\n\n" + WalkerCommentData.Comment;

        TMtext.text = WalkerCommentText;                    

        // Regenerates the mesh so textInfo.characterCount reflects the new text before the reveal
        // loop reads it.
        TMtext.ForceMeshUpdate();

        TMP_TextInfo textInfo = TMtext.textInfo;

        int totalVisibleCharacters = textInfo.characterCount;
        int counter = 0;
        int visibleCount = 0;

        // Runs characterCount+1 steps, revealing one more character every 0.02 s with a typing
        // sound. For 50 characters that is 51 steps, about one second, followed by a two-second
        // pause at the end.
        for(int i = 0; i < totalVisibleCharacters+1; i ++)
        {
            visibleCount = counter % (totalVisibleCharacters + 1);

            TMtext.maxVisibleCharacters = visibleCount;

            if(visibleCount >= totalVisibleCharacters)
            {
                yield return new WaitForSeconds(1f);
                TMtext.text = WalkerCommentText;
                yield return new WaitForSeconds(1f);
            }
            
            counter += 1;

            AudioController.Play("Type");

            yield return new WaitForSeconds(0.02f);
        }
    }

    IEnumerator delayedSpawn()
    {
        // Ignores the call when a restart is already pending or spawning is already active.
        if (IsCoroutineRunning) yield break;
        IsCoroutineRunning = true;
        yield return new WaitForSeconds(1.5f);

        if(TutoManager.InsTutomanager != null)
        {
            yield return new WaitUntil(() => TutoManager.InsTutomanager.aIsOnTuto == false);
        }
        
        SpawnManager.InsSpawnManager.startToSpawn();
    }
    
    public void stopToSpawnWalker()
    {        
        SpawnManager.InsSpawnManager.stopToSpawn();
        StopCoroutine("delayedSpawn");
    }

    /// <summary>
    /// Called when the popup is dismissed. It restores the dim state, clears the show-box flag and
    /// restarts spawning if the flag was set, and then cancels both coroutines.
    /// </summary>
    public void closeShowWalkerSet()
    {
        SpotLight.enabled = false;  
        NewWalker.color = new Color(0f, 0f, 0f);

        if(SpawnManager.InsSpawnManager.getIsShowBox() == true)
        {
            SpawnManager.InsSpawnManager.setIsShowBox(false);
            SpawnManager.InsSpawnManager.startToSpawn();
        }        
        
        StopCoroutine("delayedSpawn");
        StopCoroutine(ShowWalkerCo);
        ShowNewWalkerSet.SetActive(false);

        TMtext.text = string.Empty;
        WalkerCommentText = string.Empty;

        AudioController.Play("Click");
    }

}
