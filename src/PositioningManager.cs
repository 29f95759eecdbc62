using UnityEngine;

//코인, 따봉 게이지 글자가 날아갈 자리를 씬에서 알려주는 매니저
public class PositioningManager : MonoBehaviour
{
    public static PositioningManager InsPosition;

    public GameObject BigCoin;
    public GameObject GaugePointSprite;
    public GameObject SliderHandler;

    void Awake()
    {
        InsPosition = this;
    }
}
