/*
 * Creates and restores game state, and saves it periodically. Awake replaces each state singleton
 * with a fresh instance; if a save file exists, it deserializes InsSaveData and swaps in the saved
 * singletons, then runs post-load fixes. Start launches a loading-screen coroutine that freezes
 * scaled time, plus an endless autosave loop, and both use real-time waits. saveAll adds
 * wall-clock time since the last save to total play time, rebuilds InsSaveData and overwrites the
 * file; it also runs on quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TMPro;

public class SaveAndLoadData : MonoBehaviour {
    public static SaveAndLoadData InsSaveLoad;
    //save를 크게 파일로 나누어 적으면 이런 느낌ㅋㅋ
    public static InsCommon InitInsCommon;
    public static InsItem InitItem;
    public static InsJewelSkilll InitJewelSkill;
    public static InsMemberSkill InitMemberSkill;
    public static InsAutoGetMoney InitAutoGetMoney;
    public static InsAchievement InitAchievement;

    public GameObject[] LoadingSet;

    bool IsStartFadeOutLodingSet = true;

    //save Last time save시 이거 갱신해서 현재 시간 기입
    public static string saveLastTime = System.DateTime.Now.ToString();

    /// <summary>
    /// Autosave interval, in real seconds.
    /// </summary>
    float SaveTime = 80f;

    /// <summary>
    /// Fresh instances are created first so a new game has state to use; Load then overwrites them
    /// only when a save file exists.
    /// </summary>
    void Awake() {
        InsSaveLoad = this;
        InsCommon.Ins = new InsCommon();
        InsItem.ItemIns = new InsItem();
        InsJewelSkilll.JewelSkill = new InsJewelSkilll();
        InsMemberSkill.MemberSkill = new InsMemberSkill();
        InsAutoGetMoney.AutoGetMoneyIns = new InsAutoGetMoney();
        InsAchievement.AchievementIns = new InsAchievement();

        //게임중인 기록이 있다면
        if (checkFirstGame() == false)
        {
            Debug.Log("NoTNew");
            //데이터 로드된거 있음
            Load();
        }
    }

    private void Start()
    {
        StartCoroutine("fadeOutLoadingSet");
        StartCoroutine("AutoSave");
    }

    IEnumerator fadeOutLoadingSet()
    {
        // Scaled time is frozen while the loading screen shows, which is why the waits below use
        // waitForRealSec.
        Time.timeScale = 0f;
        IsStartFadeOutLodingSet = true;
        
        for(int i = 0; i<LoadingSet.Length;i++)
        {
            LoadingSet[i].SetActive(true);
        }

        yield return StartCoroutine(waitForRealSec(2f));

        // Switches the first loading panel's label to the arrival message. The lines after the
        // second wait restore the travel text and size, so a later showGotoOtherLocation starts
        // from the original text.
        LoadingSet[0].transform.GetChild(0).GetComponent<TextMeshProUGUI>().fontSize = 60f;
        LoadingSet[0].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "도착!";

        yield return StartCoroutine(waitForRealSec(2f));

        Time.timeScale = 1f;
        LoadingSet[0].transform.GetChild(0).GetComponent<TextMeshProUGUI>().fontSize = 36f;
        LoadingSet[0].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "다음 행사장으로 이동 중..";
        for (int i = 0; i < LoadingSet.Length; i++)
        {
            LoadingSet[i].SetActive(false);
        }
        IsStartFadeOutLodingSet = false;

        // The intro story and the tutorial run only while aIsShowIntro is false. Setting it to
        // true, and saving it, keeps them from repeating in later sessions.
        if (InsCommon.Ins.aIsShowIntro == false)
        {
            //게임 시작시 스토리 보여주며 시작
            StoryDicTabManager.InsStoryDicTab.showIntroStory();
            InsCommon.Ins.aIsShowIntro = true;

            StoryDicTabManager.InsStoryDicTab.showTutoSet();
            TutoManager.InsTutomanager.setShowLimit(2);
        }

        StopCoroutine(waitForRealSec(2f));
    }

    IEnumerator AutoSave()
    {
        while (true)
        {
            yield return StartCoroutine(waitForRealSec(SaveTime));
            saveAll();
            Debug.Log("AutoSave");
            StopCoroutine(waitForRealSec(SaveTime));
        }
    }

    /// <summary>
    /// Waits on realtimeSinceStartup, checked once per frame, so it finishes even when
    /// Time.timeScale is 0.
    /// </summary>
    public static IEnumerator waitForRealSec(float Input)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + Input)
        {
            yield return null;
        }
    }

    public void showGotoOtherLocation()
    {
        StartCoroutine("fadeOutLoadingSet");
    }

    // 클래스 내용을 binary로 담아서 파일 형식으로 저장
    public void Save() {
        Debug.Log("???????????");
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/savedGames.gd");
        bf.Serialize(file, InsCommon.Ins);
        file.Close();
    }

    //파일 형식에 저장된 것을 클래스에 넣어주기
    public void Load() {

        // With no save file, nothing changes and the fresh instances from Awake stay in place.
        if (File.Exists(Application.persistentDataPath + "/savedGames.gd"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/savedGames.gd", FileMode.Open);
            InsSaveData.SaveData = new InsSaveData();
            // The finally closes the stream even if deserializing throws. The exception still
            // leaves Load, so the singletons are not swapped and AfterLoadData does not run.
            try
            {
                InsSaveData.SaveData = (InsSaveData)bf.Deserialize(file);
            }
            finally
            {
                file.Close();
            }
            InsCommon.Ins = InsSaveData.SaveData.SaveCommon;

            //아이템 인스턴스 등록
            InsItem.ItemIns = InsSaveData.SaveData.SaveItem;

            //보석 스킬 인스턴스 등록
            InsJewelSkilll.JewelSkill = InsSaveData.SaveData.SaveJewel;

            //동료 스킬 인스턴스 등록
            InsMemberSkill.MemberSkill = InsSaveData.SaveData.SaveMemberSKill;

            //여반장 스킬 인스턴스 등록
            InsHeroSkill.HeroSkill = InsSaveData.SaveData.SaveHeroSkill;

            //자동으로 얻은 돈 인스턴스 등록
            InsAutoGetMoney.AutoGetMoneyIns = InsSaveData.SaveData.SaveAutoGetMoney;

            InsAchievement.AchievementIns = InsSaveData.SaveData.SaveAchievement;

            // Post-load fixes run only after every singleton has been swapped in.
            AfterLoadData();
        }
    }

    // saveAll 클릭시 SaveData를 통째로 새로 받고 binary에 덮어씌움
    public void saveAll()
    {
        // Adds the wall-clock gap since the previous save, e.g. last save 10:00:00 and now
        // 10:01:20 adds 80 s.
        InsCommon.Ins.aTotalPlayTime = InsCommon.Ins.aTotalPlayTime + (System.DateTime.Now - System.DateTime.Parse(saveLastTime));
        Debug.Log("InsCommon.Ins.aTotalPlayTime" + InsCommon.Ins.aTotalPlayTime);
        saveLastTime = System.DateTime.Now.ToString();

        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/savedGames.gd");
        // refreshSaveData is called on a new InsSaveData, and that object replaces the whole file.
        InsSaveData.SaveData = new InsSaveData();
        InsSaveData.SaveData.refreshSaveData();
        bf.Serialize(file, InsSaveData.SaveData);
        file.Close();
    }

    // 존재하는 Save파일이 없을 때 초기로 설정되도록 함
    public static bool checkFirstGame()
    {
        if (File.Exists(Application.persistentDataPath + "/savedGames.gd"))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Saves once more on quit, so play since the last autosave is kept.
    /// </summary>
    private void OnApplicationQuit()
    {
        saveAll();
    }

    public void AfterLoadData()
    {
        //자동으로 얻은 돈 로드 후처리
        InsAutoGetMoney.AutoGetMoneyIns.AfterLoad();

        //동료 스킬 로드 후처리
        InsMemberSkill.MemberSkill.AfterLoad();

        //아이템 로드 후처리
        InsItem.ItemIns.afterLoad();

        //주스틴 스킬 로드 후처리
        for (int i = 0; i < InsJewelSkilll.JewelSkill.agetSkillList.Count; i++)
        {
            // Every jewel skill is loaded in the off state.
            InsJewelSkilll.JewelSkill.agetSkillList[i].iIsSkillEnable = false;
        }
    }
}
