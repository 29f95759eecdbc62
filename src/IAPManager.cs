/*
 * When a purchase reports success, opens the matching jewel pop-up on the ButtonManager object;
 * only inputs 0 and 1 do anything.
 */
using UnityEngine;

public class IAPManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void succeedIAP(int input)
    {
        if (input == 0)
        {
            GameObject.Find("ButtonManager").GetComponent<ButtonManager>().openInappJewelPopUp(0);
        }
        else if (input == 1)
        {
            GameObject.Find("ButtonManager").GetComponent<ButtonManager>().openInappJewelPopUp(1);
        }
    }
}
