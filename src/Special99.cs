/*
 * Each time the pooled walker is enabled it is reset to a fixed x, a random height between -2.5
 * and 2.5, and BaseSpeed. hitWalker pays giveReward once, counts achievement 9 and returns the
 * object to the pool. destroyWalkerWithDamageToGauge stops it and returns it with no payout.
 */
using UnityEngine;
using TMPro;

//산신령(보너스 행인). 거리를 건너가다 터치되면 보너스 골드를 주고 풀로 돌아감
//놓치면 그냥 풀로 돌아감 (따봉 감소 없음)
public class Special99 : MonoBehaviour
{
    public Vector2 BaseSpeed = new Vector2(-4, 0);
    public Vector2 StopSpeed = new Vector2(0, 0);

    //하루(Day)마다 늘어나는 보너스 골드
    public long Reward = 100;

    /// <summary>
    /// Set by the first hit so that further hits before the object leaves are ignored; OnEnable
    /// clears it because the same pooled object is reused.
    /// </summary>
    bool IsDie;

    void OnEnable()
    {
        IsDie = false;
        GetComponent<Transform>().position = new Vector3(-22.02f, Random.Range(-2.5f, 2.5f), 10);
        GetComponent<Rigidbody2D>().velocity = BaseSpeed;
    }

    public void hitWalker()
    {
        if (IsDie)
        {
            return;
        }
        IsDie = true;
        AudioController.Play("HitSound");
        GetComponent<Rigidbody2D>().velocity = StopSpeed;

        giveReward();
        InsAchievement.AchievementIns.aAchieveList[9].addCurrentAchieve(1);
        AudioController.Play("CoinGet");

        gameObject.DestroyAPS();
    }

    public void destroyWalkerWithDamageToGauge()
    {
        GetComponent<Rigidbody2D>().velocity = StopSpeed;
        gameObject.DestroyAPS();
    }

    public void giveReward()
    {
        // The reward grows with the stage: Reward 100 at stage 5 gives 500, and with item pattern
        // 3 at stat 0.2 it becomes 500 + 100 = 600.
        long RewardSum = Reward * InsCommon.Ins.aCurrentStageNum;
        if (InsItem.ItemIns.getItemPatternEnable(3))
        {
            RewardSum = (long)(Mathf.Round(RewardSum + RewardSum * InsItem.ItemIns.getItemStatOfPattern(3)));
        }

        InsCommon.Ins.changeMoney(RewardSum);
        ClearScoreBoardManager.InsClearBoard.addEarnedCoin(RewardSum);

        Vector3 Pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.5f, gameObject.transform.position.z);
        GameObject tmp = PoolingSystem.Instance.InstantiateAPS("CoinReward2", Pos, Quaternion.identity);
        tmp.transform.GetChild(0).GetComponent<TextMeshPro>().text = "+" + InsCommon.Ins.changeBigNumToChar(RewardSum);
    }
}
