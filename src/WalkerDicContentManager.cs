using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GameDataEditor;

public class WalkerDicContentManager : MonoBehaviour
{
    public GameObject DetailWalkerBox;
    //각 워커 이미지 할당
    public Image WalkerImage;
    //워커 이름 표시하는 텍스트 할당
    public TextMeshProUGUI WalkerNameText;
    //컨텐츠 번호 표시하는 텍스트 할당
    public TextMeshProUGUI ContentNum;
    //워커 이름을 저장하는 변수
    string WalkerName;
    //이미지 자원의 경로를 저장하는 변수
    string ImagePath;
    string PrefabPath;
    //워커 이미지를 클릭할 수 있도록 버튼 컴포넌트를 사용
    public Button GoToDetailButton;
    GDEWalkerCommentData CommentData;
    GDETalkBoxData TalkData;

    //컨텐츠의 구체적인 정보를 할당하는 함수
    //각각 컨텐츠의 이미지 위치와, 컨텐츠의 이름, 워커 컨텐츠의 수(초보 , 아재 ...)
    public void setContent(string Input, int Number)
    {
        ImagePath = "5.Image/WalkerImage/" + Input + "1";
        string TmpResource = Input + "1";
        DataManager.InsDataManager.setWalkerCommentData(TmpResource);
        CommentData = DataManager.InsDataManager.getWalkerCommentData();

        string TmpTalkString = "Talk" + Input;
        DataManager.InsDataManager.setTalkBoxData(TmpTalkString);
        TalkData = DataManager.InsDataManager.getTalkBoxData();

        ContentNum.text = Number.ToString();
       
        string[] tmp = new string[20];
        tmp = CommentData.SimpleDescription.Split('(');
        WalkerName = tmp[0];
        WalkerNameText.text = WalkerName;
        WalkerImage.enabled = true;
        GameObject walkertmp = Resources.Load("6.Prefeb/WalkerPrefeb/" + Input, typeof(GameObject)) as GameObject;
        PrefabPath = "6.Prefeb/WalkerPrefeb/" + Input;
        Sprite SpriteTmp = walkertmp.GetComponent<SpriteRenderer>().sprite;

  
        WalkerImage.sprite = SpriteTmp;

    }
    //컨텐츠의 구체적인 정보를 할당하는 함수
    //각각 컨텐츠의 이미지 위치와, 컨텐츠의 이름, 워커 컨텐츠의 수(초보 , 아재 ...)
    public void setBossContent(string Input, int Number)
    {
        ImagePath = "5.Image/BossImage/" + Input + "1";
        string TmpResource = Input + "1";
        DataManager.InsDataManager.setWalkerCommentData(TmpResource);
        CommentData = DataManager.InsDataManager.getWalkerCommentData();

        string TmpTalkString = "Talk" + Input;
        DataManager.InsDataManager.setTalkBoxData(TmpTalkString);
        TalkData = DataManager.InsDataManager.getTalkBoxData();

        ContentNum.text = Number.ToString();
        
        string[] tmp = new string[20];
        tmp = CommentData.SimpleDescription.Split('(');
        WalkerName = tmp[0];
        WalkerNameText.text = WalkerName;
        WalkerImage.enabled = true;
        GameObject TmpBossForImage = Resources.Load("6.Prefeb/Boss/" + Input, typeof(GameObject)) as GameObject;
        PrefabPath = "6.Prefeb/Boss/" + Input;
        Sprite SpriteTmp = TmpBossForImage.GetComponent<SpriteRenderer>().sprite;
        WalkerImage.sprite = SpriteTmp;

    }

    //이미지를 눌렀을 때 자세하게 보여주는 함수
    //씬의 Canvas를 받아서 이미지를 프리팹으로 만들어서 씬에 붙여준다.
    public void clickToDetail()
    {
        GameObject tmp = Instantiate(DetailWalkerBox, DetailWalkerBox.transform.localPosition, Quaternion.identity) as GameObject;
        tmp.transform.parent = base.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent;
        tmp.transform.SetAsLastSibling();
        tmp.transform.localPosition = new Vector3(0, 0, 0);
        tmp.transform.localScale = base.gameObject.transform.parent.gameObject.transform.localScale;
        tmp.GetComponent<WalkerDetailBoxManager>().setDetailWalkerData(PrefabPath, TalkData, CommentData);
        ButtonManager.InsButtonManager.setDetailBox(tmp);
        AudioController.Play("Click");

    }
}
