using System.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WalkerDicTabManager : MonoBehaviour
{
   public static WalkerDicTabManager WalkerDicTabIns;
   //워커 컨텐츠 프리팹
    public GameObject WalkerContentPrefeb;
    //워커들을 저장하는 컨텐츠배열
    List<GameObject> WalkerDicContentList = new List<GameObject>();
    //보스를 저장하는 컨텐츠 리스트
    List<GameObject> BossDicContentList = new List<GameObject>();
    //워커 타입을 저장하는 리스트
    List<string> WalkerTypeList = new List<string>();
    //보스 타입을 저장하는 리스트
    List<string> BossTypeList = new List<string>();
    //컨텐츠를 담는 UI요소
    public GameObject ContentBox;
    //워커_N/100를 표현해주는 UI요소
    public TextMeshProUGUI DicContenEA;
    int TotalContentCount = 1;
    int BossCount = 3;
    int BossIndex = 3;

    //싱글턴 워커 사전 정보를 저장하는 용도
    private void Awake()
    {
        WalkerDicTabIns = this;
    }
    //매니저가 활성화 시 현재 가지고 있는 워커 리스트를 확인해서 다른 경우 = 새로운 워커가 등장했을 경우라는 의미
    private void OnEnable()
    {
        WalkerTypeList = InsCommon.Ins.IsNewWalker;
        BossTypeList = InsCommon.Ins.IsNewBoss;

        if (WalkerTypeList.Count + BossTypeList.Count != WalkerDicContentList.Count)
        {
            for (int i = WalkerTypeList.Count + BossTypeList.Count, j = WalkerDicContentList.Count; j < i; j++)
            {
                if (j ==BossCount)
                {
                    initBossDicContent(BossTypeList[j-BossIndex]);
                    BossCount += 10;
                    BossIndex += 9;
                }
                else
                {
                    initWalkerDicContent(WalkerTypeList[j - BossDicContentList.Count]);
                }
            }
        }
        
         DicContenEA.text = (WalkerTypeList.Count + BossTypeList.Count).ToString() + " / 100";
    }

    //워커 사전에 컨텐츠를 추가하는 함수(1회)
    public void initWalkerDicContent(string Input)
    {
        GameObject tmp = Instantiate(WalkerContentPrefeb, WalkerContentPrefeb.transform.position, Quaternion.identity) as GameObject;
        tmp.transform.SetParent(ContentBox.transform);
        tmp.transform.localScale = WalkerContentPrefeb.transform.localScale;
        tmp.GetComponent<WalkerDicContentManager>().setContent(Input, TotalContentCount);
        WalkerDicContentList.Add(tmp);
        TotalContentCount++;
    }

    //보스 컨텐츠 추가
    public void initBossDicContent(string Input)
    {
        GameObject tmp = Instantiate(WalkerContentPrefeb, WalkerContentPrefeb.transform.position, Quaternion.identity) as GameObject;
        tmp.transform.SetParent(ContentBox.transform);
        tmp.transform.localScale = WalkerContentPrefeb.transform.localScale;
        tmp.GetComponent<WalkerDicContentManager>().setBossContent(Input, TotalContentCount);
        WalkerDicContentList.Add(tmp);
        BossDicContentList.Add(tmp);
        TotalContentCount++;
    }

    public void closeTab()
    {
        this.gameObject.SetActive(false);
    }
}
