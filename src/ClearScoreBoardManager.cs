/*
 * Collects one day's clear statistics and shows them on a result panel. Callers set the day and
 * the taken time, and add coin, Tabum, UnTabum, walker and medal counts during play. setScoreBoard
 * then writes the totals into the text fields. setActiveBoard and unsetActiveBoard show and hide
 * the panel, and clearData and clearBoard reset the totals and the texts. Other code reaches the
 * instance through InsClearBoard, which Awake assigns.
 */
using UnityEngine;
using TMPro;

public class ClearScoreBoardManager : MonoBehaviour
{
    /// <summary>
    /// Awake assigns this, so it holds the most recently awakened instance.
    /// </summary>
    public static ClearScoreBoardManager InsClearBoard;

    public GameObject ClearBoard;

    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI TakenTimeText;
    public TextMeshProUGUI EarnedCoinText;
    public TextMeshProUGUI EarnedTabumText;
    public TextMeshProUGUI EarnedUnTabumText;
    public TextMeshProUGUI TotalWalkerEAText;
    public TextMeshProUGUI EarnedMedalText;
    public TextMeshProUGUI OpinionText;

    /// <summary>
    /// CurrentDay and TakenTime are overwritten by their setters, while the other totals only
    /// accumulate; clearData leaves CurrentDay unchanged.
    /// </summary>
    private int CurrentDay;

    private long EarnedTabumEA;
    private long EarnedUnTabumEA;

    private int TotalWalker;
    private long EarnedCoin;
    private double TakenTime;

    private int EarnedMedal;

    void Awake()
    {
        InsClearBoard = this;
    }

    public void setCurrentDay(int Input)
    {
        CurrentDay = Input;
    }
    /// <summary>
    /// Totals add up across calls until clearData runs, so adding 3 and then 5 shows 8.
    /// </summary>
    public void addEarneddTabum( long Input )
    {
        EarnedTabumEA += Input;
    }

    public void addEarnedUnTabum( long Input )
    {
        EarnedUnTabumEA += Input;
    }

    public void addEarnedTotalWalker( int Input)
    {
        TotalWalker += Input;
    }

    public void addEarnedCoin( long Input)
    {

        EarnedCoin += Input;
    }

    public void setTakenTime( double Input )
    {
        TakenTime = Input;
    }

    public void addEarnedMedal( int Input )
    {
        EarnedMedal += Input;
    }

    public void setScoreBoard()
    {
        TitleText.text = CurrentDay + "일차 행사 클리어";

        // Times over 300 seconds show a message at size 35 instead of a number; otherwise N0
        // rounds the value, so 125.6 shows as 126 plus the seconds suffix, at size 70.
        if (TakenTime > 300)
        {
            TakenTimeText.GetComponent<TMPro.TextMeshProUGUI>().fontSize =35;
            TakenTimeText.text = "오래 걸렸어요..";
        }
        else { 
        TakenTimeText.GetComponent<TMPro.TextMeshProUGUI>().fontSize = 70;
        TakenTimeText.text = TakenTime.ToString("N0") + "초"; }

        EarnedCoinText.text = string.Empty +  EarnedCoin;
        EarnedTabumText.text = string.Empty + EarnedTabumEA;
        EarnedUnTabumText.text = string.Empty + EarnedUnTabumEA;
        TotalWalkerEAText.text = string.Empty + TotalWalker;
        EarnedMedalText.text = string.Empty + EarnedMedal + " 개";
    }

    /// <summary>
    /// The texts keep their old content until clearBoard or setScoreBoard runs.
    /// </summary>
    public void clearData()
    {
        EarnedCoin = 0;
        EarnedMedal = 0;
        EarnedTabumEA = 0;
        EarnedUnTabumEA = 0;
        TotalWalker = 0;
        TakenTime = 0;

    }

    /// <summary>
    /// OpinionText is not touched here or in setScoreBoard.
    /// </summary>
    public void clearBoard()
    {
        TitleText.text = string.Empty;
        TakenTimeText.text = string.Empty;
        EarnedCoinText.text = string.Empty;
        EarnedTabumText.text = string.Empty;
        EarnedUnTabumText.text = string.Empty;
        TotalWalkerEAText.text = string.Empty;
        EarnedMedalText.text = string.Empty;
    }

    public void setActiveBoard()
    {
        ClearBoard.SetActive(true);
    }

    public void unsetActiveBoard()
    {
        ClearBoard.SetActive(false);
    }
}
