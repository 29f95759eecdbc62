using UnityEngine;
using System.Collections;

//스테이지가 끝나면 StageManager가 켜는 박스. 닿은 행인들을 정리함
//EndType 1 : 클리어 (보상 받고 사라짐), 2 : 실패 (그냥 사라짐)
public class StageEndBoxManager : MonoBehaviour {

    public int EndType = 1;

    void OnEnable()
    {
        StartCoroutine("startStageEnd");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null && (other.tag == "P" || other.tag == "Drunken"))
        {
            other.SendMessage("destroyWalkerWhenStageEnd", EndType);
        }
    }

    IEnumerator startStageEnd()
    {
        yield return new WaitForSeconds(0.5f);
        this.gameObject.SetActive(false);
    }
}
