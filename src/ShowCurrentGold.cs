/*
 * Every frame, writes the current gold, shortened by changeBigNumToChar, into this object's
 * TextMeshPro text.
 */
using UnityEngine;
using TMPro;

public class ShowCurrentGold : MonoBehaviour
{
    public static ShowCurrentGold InsShowCurrentGold = null;

    void Awake()
    {
        InsShowCurrentGold = this;
    }

    void Update()
    {
        gameObject.GetComponent<TextMeshProUGUI>().text = InsCommon.Ins.changeBigNumToChar(InsCommon.Ins.gGold);
    }
}
