/*
 * Steps through the tutorial pages in SetList and shows one page at a time. Enabling the object
 * pauses time, shows page 0 and lets goToNextTuto walk forward up to ShowLimit. After that, the
 * next call hides the current page and shows page 7. The show...Tuto methods jump to a single page
 * and set the limit to that same page, so the next advance goes straight to page 7.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TutoManager : MonoBehaviour
{
    public static TutoManager InsTutomanager;
    public List<GameObject> SetList = new List<GameObject>();
    int CurrentIndex;
    int ShowLimit;
    bool IsOnTutoSet;

    private void Awake()
    {
        InsTutomanager = this;
    }
    private void OnEnable()
    {
        Time.timeScale = 0;
        for(int i = 0; i<SetList.Count; i++)
        {
            SetList[i].SetActive(false);
        }
        SetList[0].SetActive(true);
        CurrentIndex = 0;
        // With eight pages, ShowLimit is 6, so pages 0 through 6 are stepped in turn before page 7
        // appears.
        ShowLimit = SetList.Count -2 ;
        IsOnTutoSet = true;
    }
    private void OnDisable()
    {
        IsOnTutoSet = false;
    }
    public void showDPCTuto()
    {
        for (int i = 0; i < SetList.Count; i++)
        {
            SetList[i].SetActive(false);
        }
        SetList[3].SetActive(true);
        CurrentIndex = 3;
        ShowLimit = 3;
    }
    public void showAutoGetMoneyTuto()
    {
        for (int i = 0; i < SetList.Count; i++)
        {
            SetList[i].SetActive(false);
        }
        SetList[4].SetActive(true);
        CurrentIndex = 4;
        ShowLimit = 4;
    }
    public void showMedalTuto()
    {
        for (int i = 0; i < SetList.Count; i++)
        {
            SetList[i].SetActive(false);
        }
        SetList[5].SetActive(true);
        CurrentIndex = 5;
        ShowLimit = 5;
    }
    public void showJewelTuto()
    {
        for (int i = 0; i < SetList.Count; i++)
        {
            SetList[i].SetActive(false);
        }
        SetList[6].SetActive(true);
        CurrentIndex = 6;
        ShowLimit = 6;
    }

    public void setShowLimit(int Input)
    {
        ShowLimit = Input;
    }

    /// <summary>
    /// Advances only while CurrentIndex is below ShowLimit. On the final step CurrentIndex stays
    /// where it is, so a repeated call hides the same page and shows page 7 again.
    /// </summary>
    public void goToNextTuto()
    {
        if(CurrentIndex < ShowLimit)
        {
            SetList[CurrentIndex].SetActive(false);
            SetList[CurrentIndex + 1].SetActive(true);
            CurrentIndex++;
            Debug.Log(ShowLimit);
        }
        else
        {
            SetList[CurrentIndex].SetActive(false);
            SetList[7].SetActive(true);   
        }
    }

    /// <summary>
    /// Exposes IsOnTutoSet, which OnEnable sets to true and OnDisable sets to false. The setter
    /// lets other code override it.
    /// </summary>
    public bool aIsOnTuto
    {
        set { IsOnTutoSet = value; }
        get { return IsOnTutoSet; }
    }
}
