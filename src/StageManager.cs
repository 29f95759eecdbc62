/*
 * Runs the stage loop: a gauge that rises toward a clear and falls on other events, stage clear or
 * failure, and loading the next stage's data. increaseGauge and decreaseGauge move a float gauge
 * between 0 and StageMaxValue and mirror it onto a slider, a scaled sprite and a row of background
 * boxes; a full gauge starts the changeStage coroutine. changeStage stops spawning, plays the
 * clear or fail sequence, awards medals on a clear, shifts the stage number and calls
 * updateStageData. updateStageData loads the new stage's data, sets the gauge maximum and uses the
 * ExStage/CurrentStage pair to pick the failed, advanced or boss layout. IsChangeStage and
 * IsInFaliedStage block gauge changes during a transition or after a fallback.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GameDataEditor;
using TMPro;
using UnityEngine.Advertisements;
using System;
using UnityEngine.EventSystems;

public class StageManager : MonoBehaviour
{
    /// <summary>
    /// Singleton reference, assigned in both the constructor and Awake; other scripts reach the
    /// stage through it.
    /// </summary>
    public static StageManager InsStageManager;

    private bl_HUDText HUDRoot;

    /// <summary>
    /// True from early in changeStage until updateStageData finishes; while it is set,
    /// increaseGauge and decreaseGauge do nothing.
    /// </summary>
    private bool IsChangeStage;

    public GameObject StageBarSet;
    public TextMeshProUGUI SmallStageNumberText;


    public TextMeshProUGUI BigStageNumberText;
    public TextMeshProUGUI GaugeHPText;

    /// <summary>
    /// Set after dropping back a stage or when entering the free-play state; gauge changes are
    /// ignored until a forward move clears it.
    /// </summary>
    private bool IsInFaliedStage;

    public Slider StgGauge;
    public Sprite RedGauge;
    public Sprite BlueGauge;

    public GameObject StageBarObjectSet;
    public SpriteRenderer StageGauge;
    public SpriteRenderer StageGaugeBack;
    /// <summary>
    /// Width of a full gauge sprite; the sprite's x scale is this times the filled fraction.
    /// </summary>
    private float DefaultGaugeScale;
    private float CurrentGaugeScale;
    public SpriteRenderer BackGround;
    public Image FailedImage;
    public GameObject MenuButton1;
    public GameObject MenuButton2;
    public GameObject MenuButton3;

    public int MenuButtonLimit = 3;
    public int StageEarnMedal = 3;
    public GameObject StageEndBox;
    public GameObject StageFailBox;

    public GameObject ClearScoreBoardSet;
    public GameObject DeveloperPlayerSet;

    public GameObject ReviewPopUp;

    public Text StageClearText;
    public Text StageClearText2;

    public TextMeshProUGUI FrontStageText;
    public Image FrontStageBackground;

    public GameObject BossInformSet;
    public TextMeshProUGUI BossTimeCount;
    public GameObject ReChallengeButton;

    public GDEStgData StageData;

    public float BossLimitTime = 15f;

    public GameObject ShowCardSet;

    private int StageValue;
    private long StageMaxValue;
    private int CurrentStage;
    public EventSystem eventsystem;
    private float GaugeValue;
    private string BackgroundName;

    public GameObject BackGroundBoxSet;
    public int BackGroundBoxSetNumber;
    DateTime StageStartTime;
    DateTime StageEndTime;
    TimeSpan StageTakenTime;

    /// <summary>
    /// Stage number before the most recent move; compared with CurrentStage to tell a forward move
    /// from a fallback.
    /// </summary>
    private int ExStage = -1;
    private float InchToCm = 2.54f;
    /// <summary>
    /// Drag threshold in centimetres, turned into pixels in Awake using InchToCm.
    /// </summary>
    private float DragThresHoldCM = 0.5f;

    private bool IsStageClear = true;
    /// <summary>
    /// Reaching this stage opens the review popup, which pauses the game.
    /// </summary>
    private int ReviewPopUpStage = 15;

    public StageManager()
    {
        InsStageManager = this;
    }

    void Awake()
    {
        if(eventsystem!=null)
        {
            // Converts 0.5 cm to pixels: at dpi 320 this is 0.5 * 320 / 2.54 ≈ 62.99, truncated to
            // 62.
            eventsystem.pixelDragThreshold = (int) (DragThresHoldCM * Screen.dpi /InchToCm);
        }
        
        
        CurrentStage = InsCommon.Ins.aCurrentStageNum;
        ExStage = InsCommon.Ins.aExStageNum;
        // ExStage is restored before this call because updateStageData compares it with
        // CurrentStage to choose the layout.
        updateStageData(CurrentStage);
        
        StageStartTime = DateTime.Now;

        InsStageManager = this;
        HUDRoot = bl_UHTUtils.GetHUDText;
        // -1 keeps the screen from dimming while the game runs.
        Screen.sleepTimeout = -1;
    }

    void Start()
    {
        // Stage 301 and above is the free-play state, which updateStageData already set up in
        // Awake, so nothing here is initialised for it.
        if (InsCommon.Ins.aCurrentStageNum < 301)
        {
            DataManager.InsDataManager.setStageData(CurrentStage.ToString());
            StageData = DataManager.InsDataManager.getStageData();
            StgGauge.maxValue = 0;
            StgGauge.maxValue = StageMaxValue;
            // The sprite starts at zero width because the gauge starts empty; later updates scale
            // it by DefaultGaugeScale.
            DefaultGaugeScale = 1.8f;
            CurrentGaugeScale = 0f;
            StageGauge.transform.localScale = new Vector2(CurrentGaugeScale, StageGauge.transform.localScale.y);
            StageStartTime = DateTime.Now;
            BackGroundBoxSetNumber = BackGroundBoxSet.transform.childCount;
        }
    }

    IEnumerator twinkleGauge()
    {
        // Swaps the slider's fill sprite to red for 0.1 s as hit feedback, then back to blue.
        StgGauge.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = RedGauge;
        yield return new WaitForSeconds(0.1f);
        StgGauge.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = BlueGauge;
    }

    public void decreaseGauge(long Input)
    {
        if (IsChangeStage)
        {
            return;
        }
        if(IsInFaliedStage)
        {
            return;
        }
        // An empty gauge can't go lower, and a value above the maximum is left untouched.
        if (GaugeValue <= 0f)
        {
            return;
        }
        if (GaugeValue > StageMaxValue)
        {
            return;
        }
        // Clamps at zero: with 30 left and Input 50, the gauge becomes 0 rather than -20.
        if((GaugeValue - Input) <= 0f)
        {
            GaugeValue = 0f;
        }
        else
        {
            GaugeValue = GaugeValue + (-Input);
        }
        StartCoroutine("twinkleGauge");

        StgGauge.value = GaugeValue;
        StageGauge.transform.localScale = new Vector2(DefaultGaugeScale * (GaugeValue / StageMaxValue) , StageGauge.transform.localScale.y);
        GaugeHPText.text = GaugeValue.ToString() + "/" + StageMaxValue;
        // Maps the filled fraction onto box indices 0 to 33. For gauge 50 of 100 the value is
        // 16.5: the first loop hides boxes 0 to 17 and the second shows 32 down to 17, which
        // leaves 0 to 16 hidden. A full gauge reaches index 33, so the set needs at least 34
        // children.
        float TmpBackBoxValue = (GaugeValue / StageMaxValue)*33;
        for (int i = 0; i < TmpBackBoxValue+1 ; i++ )
        {
            if(i<34)
            {
                BackGroundBoxSet.transform.GetChild(i).gameObject.SetActive(false);
            }
            
        }

        for (int i = 32; i > (int)TmpBackBoxValue; i--)
        {
            if(i < 34)
            {
                BackGroundBoxSet.transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        // A zero decrease still redraws the gauge and reports to the score board, but shows no
        // floating text and plays no sound.
        if (Input > 0)
        {
            HUDRoot.NewTextPlusGauge("-" + Input.ToString(),
                PositioningManager.InsPosition.GaugePointSprite.transform,
                PositioningManager.InsPosition.SliderHandler.transform,
                Color.red, -2.2f, 0.6f);
            AudioController.Play("Damaged");
        }

        ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().addEarnedUnTabum(Input);
        

    }
    public void increaseGauge(long Input)
    {
        if (IsChangeStage)
        {
            return;
        }
        if (IsInFaliedStage)
        {
            return;
        }
        if (GaugeValue >= StageMaxValue)
        {
            return;
        }
        if (IsInFaliedStage)
        {
            return;
        }

        // Clamps at the maximum: with 90 of 100 and Input 25, the gauge becomes 100.
        if((GaugeValue+Input) > StageMaxValue) {
            
            GaugeValue = StageMaxValue;

        }
        else
        {
            GaugeValue = GaugeValue + Input;
            
        }
        StageGauge.transform.localScale = new Vector2(DefaultGaugeScale * (GaugeValue / StageMaxValue), StageGauge.transform.localScale.y);
        StgGauge.value = GaugeValue;

        GaugeHPText.text = GaugeValue.ToString() + "/" + StageMaxValue;

        float TmpBackBoxValue = (GaugeValue / StageMaxValue) * 33;
        for (int i = 0; i < TmpBackBoxValue + 1; i++)
        {
            if (i < 34)
            {
                BackGroundBoxSet.transform.GetChild(i).gameObject.SetActive(false);
            }

        }

        for (int i = 32; i > (int)TmpBackBoxValue; i--)
        {
            if (i < 34)
            {
                BackGroundBoxSet.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().addEarneddTabum(Input);
        HUDRoot.NewTextPlusGauge("+" + Input.ToString(),
            PositioningManager.InsPosition.GaugePointSprite.transform, 
            PositioningManager.InsPosition.SliderHandler.transform, new Color(0 , (float) 0.63529411, (float)0.90980392), -2.2f, 0.6f);

        // A full gauge counts as a clear and moves one stage forward.
        if (GaugeValue >= StageMaxValue)
        {
            IsStageClear = true;
            StartCoroutine("changeStage", 1);
        }
        
    }

    public void clearStageFromOtherScript()
    {
        IsStageClear = true;
        // Stops any running transition or gauge flash first, so only one changeStage runs at a
        // time.
        StopAllCoroutines();
        StartCoroutine("changeStage", 1);

    }

    /// <summary>
    /// input is the number of stages to move, and IsStageClear, set by the caller before starting,
    /// picks the clear or fail sequence. Stopping spawns and setting IsChangeStage early freezes
    /// the gauge, so a late hit can't start a second transition.
    /// </summary>
    IEnumerator changeStage(int input)
    {
        yield return new WaitForSeconds(0.01f);
        ShowNewWalkerManager.InsShowNewWalker.stopToSpawnWalker();
        IsChangeStage = true;
        stopToSpawnAll();
        StageEndTime = DateTime.Now;
        // The elapsed time is taken here, before the clear or fail animations, and is later shown
        // on the score board.
        StageTakenTime = StageEndTime - StageStartTime;
        yield return new WaitForSeconds(0.1f);
        if(IsStageClear == true)
        {
            AudioController.Play("WinEffect");
        }
        destroyAllWalker(IsStageClear);

        if (IsStageClear == false)
        {
            FailedImage.enabled = true;
            // Fades the fail overlay's alpha from 0 to about 0.8 in steps of 0.02, one step every
            // 0.02 s, for roughly 0.8 s in all.
            for (float i = 0; i < 0.8; i = i + 0.02f)
            {
                FailedImage.GetComponent<Image>().color = new Color(0, 0, 0, i);
                yield return new WaitForSeconds(0.02f);
            }
            FailedImage.enabled = false;
        }
        else
        {
            yield return new WaitForSeconds(1.2f);
        }

        if (IsStageClear == true)
        {
            // Medals per clear are the base StageEarnMedal plus the pattern 13 stat when that item
            // is enabled, e.g. 3 + 2 = 5.
            int TmpMedalEA = StageEarnMedal;
            if (InsItem.ItemIns.getItemPatternEnable(13))
            {
                TmpMedalEA += (int) (InsItem.ItemIns.getItemStatOfPattern(13));
            }
            ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().addEarnedMedal(TmpMedalEA);
            InsCommon.Ins.changeGP(TmpMedalEA);
        }


        // ExStage must be taken before setCurrentStage so that updateStageData sees the direction
        // of the move.
        ExStage = CurrentStage;

        setCurrentStage(input);

        // Past the last stage the game enters the free-play state, saves and ends the coroutine
        // without loading stage data.
        if (CurrentStage >= 301)
        {
            StoryDicTabManager.InsStoryDicTab.showFinalStory();

            BigStageNumberText.text = "Free Day";
            GaugeValue = 0f;
            StgGauge.value = 0f;
            IsInFaliedStage = true;
            DeveloperPlayerSet.SetActive(true);
            StageBarObjectSet.SetActive(false);
            IsChangeStage = false;
            SaveAndLoadData.InsSaveLoad.saveAll();
            yield break;


        }
        else
        {
            DataManager.InsDataManager.setStageData(CurrentStage.ToString());
            StageData = DataManager.InsDataManager.getStageData();
            FrontStageBackground.enabled = true;
            if (StageData.Boss == true)
            {
                FrontStageBackground.color = new Color(94 / 255f, 35 / 255f, 35 / 255f, 230 / 255f);
            }
            else
            {
                FrontStageBackground.color = new Color(58f / 255f, 58f / 255f, 58f / 255f, 230f / 255f);
            }
            FrontStageBackground.enabled = false;
            if (IsStageClear)
            {
                ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().setActiveBoard();
                ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().setCurrentDay(ExStage);
                ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().setTakenTime(StageTakenTime.TotalSeconds);
                ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().setScoreBoard();
                // The score board stays up for 10.5 s; closeClearSet cuts this short by stopping
                // this coroutine and running the remaining steps itself.
                yield return new WaitForSeconds(10.5f);
                ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().clearData();
                ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().clearBoard();
                ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().unsetActiveBoard();

            }
            else
            {
                
                yield return new WaitForSeconds(1f);
            }

            // When the stage matches the stored location stage, setNextGotoOtherLocation is called
            // with 30 and the location change is shown.
            if(CurrentStage == InsCommon.Ins.aGotoOtherLocation)
            {
                InsCommon.Ins.setNextGotoOtherLocation(30);
                Debug.Log("GotoOtherLocation");
                SaveAndLoadData.InsSaveLoad.showGotoOtherLocation();
                yield return new WaitForSeconds(0.1f);
            }
            if(CurrentStage == ReviewPopUpStage)
            {
                popUpReviewset();
            }
            updateStageData(CurrentStage);
            StageStartTime = DateTime.Now;

        }
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Moves one stage forward without medals: IsStageClear is false, so the fail fade plays, but
    /// input is +1, so updateStageData sees a forward move and clears the failed state.
    /// </summary>
    public void reChallengeStage()
    {
        StopAllCoroutines();
        AudioController.Play("WinEffect");

        IsStageClear = false;
        ReChallengeButton.SetActive(false);
        StartCoroutine("changeStage", 1);
    }
    public void setCurrentStage( int input)
    {
        // Records the old number before changing it: from stage 10 with input -1, ExStage becomes
        // 10 and the stage becomes 9, and both are written to InsCommon.
        InsCommon.Ins.aExStageNum = CurrentStage;
        CurrentStage = CurrentStage + input;
        InsCommon.Ins.aCurrentStageNum = CurrentStage;
    }

    public void setStageFailed()
    {
        
        StopAllCoroutines();
        IsStageClear = false;
        AudioController.Play("Fail");
        // Drops back one stage; updateStageData then sees ExStage above CurrentStage, hides the
        // gauge bar, sets the failed state and shows the rechallenge button.
        StartCoroutine("changeStage", -1);

    }

    public void stopToSpawnAll()
    {
        if(SpawnManager.InsSpawnManager != null)
        {
            SpawnManager.InsSpawnManager.stopToSpawn();
            SpawnManager.InsSpawnManager.stopToSpawnTouchBox();
        }
        
    }
    public void destroyAllWalker(bool input)
    {
        

        if (input == true)
        {
            StageEndBox.SetActive(true);
        }
        if (input == false)
        {
            StageFailBox.SetActive(true);
        }
    }

    

    /// <summary>
    /// input selects the stage data to load, while the free-play and direction checks use
    /// CurrentStage, so callers pass CurrentStage. When ExStage equals CurrentStage, none of the
    /// direction branches run, and the bar, failed flag and button stay as they were.
    /// </summary>
    public void updateStageData(int input)
    {
        if(CurrentStage >= 301)
        {
            BigStageNumberText.text = "Free Day";
            GaugeValue = 0f;
            StgGauge.value = 0f;
            IsInFaliedStage = true;
            DeveloperPlayerSet.SetActive(true);
            StageBarObjectSet.SetActive(false);
            IsChangeStage = false;
            return;
        }
        DataManager.InsDataManager.setStageData(input.ToString());
        StageData = DataManager.InsDataManager.getStageData();
        BigStageNumberText.text = input.ToString() + "Day";
        GaugeValue = 0f;
        StgGauge.value = 0f;

        if (StageData != null&&ExStage < CurrentStage)
        {
            if (StageData.Boss == false)
            {
                StageBarSet.SetActive(true);
                StageBarObjectSet.SetActive(true);
            }
        }
        if (ExStage < CurrentStage)
        {
            IsInFaliedStage = false;
            ReChallengeButton.SetActive(false);
        }
        if (ExStage > CurrentStage)
        {
            StageBarSet.SetActive(false);
            StageBarObjectSet.SetActive(false);
            IsInFaliedStage = true;
        }
        // Boss stages never show the gauge bar, whatever the direction of the move.
        if (StageData != null && StageData.Boss == true)
        {
            StageBarSet.SetActive(false);
            StageBarObjectSet.SetActive(false);
        }
        if (ExStage > CurrentStage)
        {
            ReChallengeButton.SetActive(true);
        }
        // Each tutorial shows once, at stages 2, 4, 7 and 9, and its flag keeps it from showing
        // again.
        if(CurrentStage == 2 && !InsCommon.Ins.IsDPCTuto)
        {
            StoryDicTabManager.InsStoryDicTab.showTutoSet();
            TutoManager.InsTutomanager.showDPCTuto();
            InsCommon.Ins.IsDPCTuto = true;
        }
        if(CurrentStage == 4 && !InsCommon.Ins.IsAutoGetMTuto)
        {
            StoryDicTabManager.InsStoryDicTab.showTutoSet();
            TutoManager.InsTutomanager.showAutoGetMoneyTuto();
            InsCommon.Ins.IsAutoGetMTuto = true;
        }
        if(CurrentStage == 7 && !InsCommon.Ins.IsMedalTuto)
        {
            StoryDicTabManager.InsStoryDicTab.showTutoSet();
            TutoManager.InsTutomanager.showMedalTuto();
            InsCommon.Ins.IsMedalTuto = true;
        }
        if(CurrentStage == 9 && !InsCommon.Ins.IsJewelTuto)
        {
            StoryDicTabManager.InsStoryDicTab.showTutoSet();
            TutoManager.InsTutomanager.showJewelTuto();
            InsCommon.Ins.IsJewelTuto = true;
        }
        SpawnManager.InsSpawnManager.updateData();
        SpawnManager.InsSpawnManager.startToSpawnTouchBox();
        // The gauge maximum comes from the stage's clear count, raised by the pattern 15 stat when
        // enabled: 100 with a stat of 0.2 becomes 120. Both conversions go through int.
        long TmpGaugeValue = Convert.ToInt32(StageData.ClearStageNum);
        if (InsItem.ItemIns.getItemPatternEnable(15))
        {
            TmpGaugeValue = (int)( Mathf.Round(TmpGaugeValue + TmpGaugeValue*InsItem.ItemIns.getItemStatOfPattern(15)));
        }
        StageMaxValue = TmpGaugeValue;
        StgGauge.maxValue = TmpGaugeValue;
        GaugeHPText.text = GaugeValue.ToString() + "/" + StageMaxValue;
        StageGauge.transform.localScale = new Vector2(DefaultGaugeScale * (GaugeValue / StageMaxValue), StageGauge.transform.localScale.y);
        BackgroundName = StageData.BackgroundNum.ToString();
        BackGround.sprite = Resources.Load<Sprite>(BackgroundName);

        IsChangeStage = false;
        // Makes boxes 0 to 32 visible again for the new empty gauge; index 33, touched only when
        // the gauge is full, is left as it was.
        for (int i = 0; i<33;i++)
        {
            
                BackGroundBoxSet.transform.GetChild(i).gameObject.SetActive(true);
            
        }
        // Saves after each stage load so the new stage number and tutorial flags persist.
        SaveAndLoadData.InsSaveLoad.saveAll();
    }

    public int cCurrentStageNum
    {
        get { return CurrentStage; }
    }





    //Tmp Function
    public void tmpJumpStage3()
    {
        // Jumps three stages ahead as a non-clear, so no medals are awarded and the fail fade
        // plays.
        IsStageClear = false;
        StopAllCoroutines();
        StartCoroutine("changeStage", 3);
    }
    
    public void closeClearSet()
    {
        // Stops changeStage during its score-board wait, then repeats the steps that coroutine
        // would have run afterwards.
        StopAllCoroutines();

        ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().clearData();
        ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().clearBoard();
        ClearScoreBoardSet.GetComponent<ClearScoreBoardManager>().unsetActiveBoard();
        if (CurrentStage == InsCommon.Ins.aGotoOtherLocation)
        {
            InsCommon.Ins.setNextGotoOtherLocation(30);
            SaveAndLoadData.InsSaveLoad.showGotoOtherLocation();
        }
        if (CurrentStage == ReviewPopUpStage)
        {
            popUpReviewset();
        }
        updateStageData(CurrentStage);
        StageStartTime = DateTime.Now;
    }

    public void popUpReviewset()
    {
        // A time scale of 0 also freezes every coroutine waiting on WaitForSeconds until
        // closeReviewSet restores the scale to 1.
        Time.timeScale = 0f;
        ReviewPopUp.SetActive(true);
        
    }

    public void closeReviewSet()
    {
        Time.timeScale = 1f;
        ReviewPopUp.SetActive(false);

    }

    public float getCurrentStageMaxGaugeValue() {
        // Read from the slider, so it returns the maximum set in updateStageData as a float.
        return StgGauge.maxValue;
    }
}
