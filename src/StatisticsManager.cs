/*
 * Fills seven text fields with play statistics each time the object is enabled. It reads from the
 * InsCommon singleton and the auto-money manager. TextList must hold at least seven entries in
 * this order, or the indexing throws.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class StatisticsManager : MonoBehaviour
{
    public List<TextMeshProUGUI> TextList = new List<TextMeshProUGUI>();

    private void OnEnable()
    {
        TextList[0].text = "총 플레이 시간 : " + InsCommon.Ins.aTotalPlayTime.Hour.ToString() + "시간 " + InsCommon.Ins.aTotalPlayTime.Minute.ToString() + "분 " + InsCommon.Ins.aTotalPlayTime.Second.ToString() + "초 ";
        // Turns every period in the assembled line into a colon.
        TextList[0].text = TextList[0].text.Replace(".", ":");
        TextList[1].text = "총 획득 코인 : " + InsCommon.Ins.changeBigNumToChar(InsCommon.Ins.aEarnTotalGold);
        TextList[2].text = "총 획득 보석 : " + InsCommon.Ins.changeBigNumToChar(InsCommon.Ins.aEarnTotalJewel);
        TextList[3].text = "현재 행사력 : " + InsCommon.Ins.changeBigNumToChar(InsCommon.Ins.dDamagePerClick);
        // The per-second money is recalculated on each enable instead of being read from a stored
        // value.
        TextList[4].text = "현재 초당 돈 : " + InsCommon.Ins.changeBigNumToChar(AutoGetMoneyManager.insAutoGetMoneyManager.calculTotalAutoMoney());
        TextList[5].text = "현재까지 잡은 행인 수 : " + InsCommon.Ins.changeBigNumToChar(InsCommon.Ins.aTotalKillWalker);
        // The stage number is shown as a day count.
        TextList[6].text = "현재 날짜 : " + InsCommon.Ins.aCurrentStageNum.ToString() + "Day";
    }
}
