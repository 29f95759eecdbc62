/*
 * Sets the text and icon of a reward popup. OnDisable restores the single-jewel text and the jewel
 * icon, so each later opening starts from that default unless a setter runs.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class JewelGetPopUpManager : MonoBehaviour
{
    public TextMeshProUGUI JewelGetText;
    public Image IconImage;

    private void OnDisable()
    {
        JewelGetText.text = "보석 1개를 얻었습니다.";
        IconImage.sprite = Resources.Load("5.Image/PopUp/jewel", typeof(Sprite)) as Sprite;
    }

    public void setJewelText(int Input)
    {
        JewelGetText.text = "보석 " + Input + "개를 얻었습니다.";
    }

    public void setMedalText(int Input)
    {
        JewelGetText.text = "메달 " + Input + "개를 얻었습니다.";
    }

    public void setIcon(string Input)
    {
        IconImage.sprite = Resources.Load("5.Image/PopUp/" + Input, typeof(Sprite)) as Sprite;
    }
}
