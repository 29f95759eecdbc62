/*
 * Drives one pooled drunk walker. On each enable it rolls 2 to 5 hit points, places itself near x
 * = -29 and starts a swaying movement coroutine; pattern 3 also gets a show/hide flicker. Taps
 * arrive through hitWalker, which lowers health and shrinks the bar, and at zero pays a coin
 * reward through destroyWalkerWithReward. destroyWalkerWithDamageToGauge and
 * destroyWalkerWhenStageEnd end it without paying, and differ in gauge damage and animation. Every
 * exit sets IsDie and hands the object back to the pool with DestroyAPS.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DrunkenPeople : MonoBehaviour
{
    bl_HUDText HUDRoot;
    public int IsFlipSpeed = 0;

    public Vector2 BaseSpeed = new Vector2(0, 0);
    public Vector2 CurrentSpeed = new Vector2(0, 0);
    private Vector2 SkilledSpeed = new Vector2(0, 0);
    private Vector2 StunedSpeed = new Vector2(0, 0);
    /// <summary>
    /// Assigned to the Rigidbody velocity when the walker dies by hit, gauge or stage end; a zero
    /// value halts the swing motion immediately.
    /// </summary>
    public Vector2 StopSpeed = new Vector2(0, 0);       //정지속도

    public SpriteRenderer HealthBar;   // 행인 체력바
    public SpriteRenderer HealthBarBackground;
    /// <summary>
    /// Full-width x scale of the bar fill, read once in Awake; updateHealthBar multiplies it by the
    /// remaining-health ratio.
    /// </summary>
    private float DefaultHealtbarScale;
    public Vector3 HealthBarScale;

    public long CurrentHealth;

    public GameObject Shadow;

    long DefaultMaxHealth;
    public long CurrentMaxHealth;

    public int WalkerPattern;

    int PeopleLine;

    float CurrentAniSpeed = 1.0f;

    int TouchCount;

    /// <summary>
    /// Captured on the first OnEnable only; the both-zero check keeps later pooled enables from
    /// overwriting it.
    /// </summary>
    float DefaultScaleX;
    float DefaultSclaeY;

    float DefaultConvertScaleX;
    float DefaultConvertScaleY;

    public GameObject TalkBox;
    public TextMeshPro TalkText;

    string TalkBoxName;
    bool IsTalkSetEnable;
    int TalkBoxSortingOrder;

    GameDataEditor.GDEStgData StageData;
    GameDataEditor.GDEWalkerData WalkerData;
    GameDataEditor.GDETalkBoxData TalkBoxData;

    Animator WalkerAnimator;

    long Reward = 50;

    bool IsDie;

    /// <summary>
    /// DrunkenHealth is the rolled hit count for this spawn; DrunkenCurrentHealth counts down by
    /// one per hit.
    /// </summary>
    int DrunkenHealth;
    int DrunkenCurrentHealth;

    void Awake()
    {
        WalkerAnimator = gameObject.GetComponent<Animator>();
        StageData = DataManager.InsDataManager.getStageData();

        // Child order matters: child 0 must be the bar fill and child 1 its background.
        HealthBar = transform.GetChild(0).GetComponent<SpriteRenderer>();
        HealthBarBackground = transform.GetChild(1).GetComponent<SpriteRenderer>();

        HUDRoot = bl_UHTUtils.GetHUDText;

        DefaultHealtbarScale = HealthBar.transform.localScale.x;
    }

    void OnEnable()
    {
        HealthBar.enabled = true;
        HealthBarBackground.enabled = true;

        {
            // The int overload of Random.Range excludes the upper bound, so each spawn needs 2, 3,
            // 4 or 5 hits.
            int RandomHealth = Random.Range(2, 6);
            DrunkenHealth = RandomHealth;
            DrunkenCurrentHealth = DrunkenHealth;
        }

        if (DefaultScaleX == 0 && DefaultSclaeY == 0)
        {
            DefaultScaleX = GetComponent<Transform>().localScale.x;
            DefaultSclaeY = GetComponent<Transform>().localScale.y;
        }

        if (WalkerAnimator.enabled == false)
        {
            WalkerAnimator.enabled = true;
        }

        {
            // Int arguments select the int overload, so the offset is a whole number 0 to 4 and
            // the spawn x is one of -29, -28, -27, -26 or -25.
            float RandomPos = Random.Range(0, 5);

            GetComponent<Transform>().position = new Vector3(-29 + RandomPos, -4.5f, 10);
        }

        WalkerAnimator.SetFloat("AniSpeed", 1);

        // Must follow the health roll, because it copies DrunkenHealth into the current health and
        // clears IsDie left over from the previous use.
        resetHealthBar();

        // Started by name so the destroy paths can stop it with StopCoroutine using the same
        // string.
        StartCoroutine("moveSwing");

        if (WalkerPattern == 3)
        {
            StartCoroutine("cloakingWalker");
        }
    }

    /// <summary>
    /// Switches velocity every half second between (2,2) and (-2,2): a steady upward drift with a
    /// sideways zigzag. It loops until a destroy path stops it or the object is disabled.
    /// </summary>
    IEnumerator moveSwing()
    {
        while (true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(2, 2);

            yield return new WaitForSeconds(0.5f);

            GetComponent<Rigidbody2D>().velocity = new Vector2(-2, 2);

            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// A dead walker returns at once, so taps during the death animation neither play sounds nor
    /// change health.
    /// </summary>
    public void hitWalker()
    {
        if (IsDie)
        {
            return;
        }

        AudioController.Play("HitSound");

        changeHealth(-1);

        // Velocity is zeroed here because destroyWalkerWithReward only stops the swing coroutine,
        // not the motion it last set.
        if (DrunkenCurrentHealth <= 0 && !IsDie)
        {
            GetComponent<Rigidbody2D>().velocity = StopSpeed;

            destroyWalkerWithReward();

            IsDie = true;
        }

        // After death the bar is forced to zero width; otherwise it follows remaining health.
        if (!IsDie)
        {
            updateHealthBar(DrunkenCurrentHealth);
        }
        else if (IsDie)
        {
            updateHealthBar(0);
        }
    }

    /// <summary>
    /// Lowers current health by one per call and starts the 0.2 s gray flash.
    /// </summary>
    public void changeHealth(int Input)
    {
        DrunkenCurrentHealth = DrunkenCurrentHealth - 1 ;

        StartCoroutine("twinkleRedMonster");
    }

    public IEnumerator twinkleRedMonster()
    {
        GetComponent<SpriteRenderer>().material.color = Color.gray;
        yield return new WaitForSeconds(0.2f);

        GetComponent<SpriteRenderer>().material.color = Color.white;
    }

    /// <summary>
    /// input is the remaining hit count. With a full scale of 0.2 and 3 of 5 hits left, the width
    /// becomes 0.2 * 3 / 5 = 0.12.
    /// </summary>
    public void updateHealthBar(int input)
    {
        float tempScaleValue = DefaultHealtbarScale * input * 1.0f / DrunkenHealth;

        HealthBar.transform.localScale = new Vector3(tempScaleValue, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
    }

    public void resetHealthBar()
    {
        // Restores the bar to the 0.2 full width and refills the counter. OnEnable calls it for
        // every reuse.
        HealthBar.transform.localScale = new Vector3(0.2F, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

        IsDie = false;

        DrunkenCurrentHealth = DrunkenHealth;
    }

    /// <summary>
    /// Pulses the size: five 0.06 steps up while under DefaultConvertScaleX + 0.3, a 0.1 s pause,
    /// then five steps down while above DefaultConvertScaleX. The z scale is written as 0 on every
    /// step.
    /// </summary>
    public IEnumerator changePeopleScale()
    {
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.01f);

            if (DefaultConvertScaleX + 0.3 > transform.localScale.x)
            {
                transform.localScale = new Vector3(transform.localScale.x + 0.06f, transform.localScale.y + 0.06f, 0);
            }

        }

            yield return new WaitForSeconds(0.1f);

        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.01f);

            if (DefaultConvertScaleX < transform.localScale.x)
            {
                transform.localScale = new Vector3(transform.localScale.x - 0.06f, transform.localScale.y - 0.06f, 0);
            }

        }
    }

    public void destroyWalkerWithDamageToGauge()
    {
        StartCoroutine("coroutineDestroyWalkerWithDamageToGauge");
    }

    /// <summary>
    /// Escape path. Pattern 3 first stops its flicker and makes the sprite visible so the death
    /// animation shows. The stage gauge then loses 40% of its max (a max of 1000 costs 400, shown
    /// as "-400"), and after one second the object returns to the pool without the destroyObject
    /// reset.
    /// </summary>
    IEnumerator coroutineDestroyWalkerWithDamageToGauge()
    {
        HealthBar.enabled = false;
        HealthBarBackground.enabled = false;

        if (WalkerPattern == 3)
        {
            StopCoroutine("cloakingWalker");
            
            if (gameObject.GetComponent<SpriteRenderer>().enabled == false)
            {
                enableRenderer();
            }
        }

        IsDie = true;

        StopCoroutine("moveSwing");

        GetComponent<Rigidbody2D>().velocity = StopSpeed;

        long TmpDamage = (long)(StageManager.InsStageManager.getCurrentStageMaxGaugeValue() * 0.4f);

        WalkerAnimator.SetTrigger("idleToDie");

        StageManager.InsStageManager.decreaseGauge(TmpDamage);

        Vector3 Pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.5f, gameObject.transform.position.z);

        GameObject tmp = PoolingSystem.Instance.InstantiateAPS("UnTabomRewardRight", Pos, Quaternion.identity);

        tmp.transform.GetChild(0).GetComponent<TextMeshPro>().text = "-" + TmpDamage.ToString();

        yield return new WaitForSeconds(1.0f);

        gameObject.DestroyAPS();
    }

    /// <summary>
    /// Pays the reward and starts the walker and shadow death animations; destroyObject finishes
    /// cleanup one second later.
    /// </summary>
    public void destroyWalkerWithReward()
    {
        IsDie = true;

        StopCoroutine("moveSwing");

        giveReward();

        HealthBar.enabled = false;
        HealthBarBackground.enabled = false;

        WalkerAnimator.SetTrigger("die");

        Shadow.GetComponent<Animator>().SetTrigger("dieShadow");

        AudioController.Play("CoinGet");

        StartCoroutine("destroyObject");
    }

    /// <summary>
    /// The IsDie check prevents a second cleanup for an already dying walker. An input of 1 plays
    /// the die animations, 2 freezes the animator in its current pose, and any other value only
    /// hides the bar.
    /// </summary>
    public void destroyWalkerWhenStageEnd(int input)
    {
        if (IsDie)
        {
            return;
        }

        IsDie = true;

        StopCoroutine("moveSwing");

        GetComponent<Rigidbody2D>().velocity = StopSpeed;

        HealthBar.transform.localScale = new Vector3(0, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);

        HealthBar.enabled = false;
        HealthBarBackground.enabled = false;

        if (input == 1)
        {
            WalkerAnimator.SetTrigger("die");

            Shadow.GetComponent<Animator>().SetTrigger("dieShadow");
        }

        if (input == 2)
        {
            WalkerAnimator.enabled = false;
        }

        StartCoroutine("destroyObject");
    }

    /// <summary>
    /// Before pooling, it restores the renderer, bar, shadow and animator and fires "reset", so the
    /// next OnEnable starts from a visible idle walker.
    /// </summary>
    IEnumerator destroyObject()
    {
        yield return new WaitForSeconds(1.0f);

        if (WalkerPattern == 3)
        {
            StopCoroutine("cloakingWalker");

            if (gameObject.GetComponent<SpriteRenderer>().enabled == false)
            {
                enableRenderer();
            }
        }

        gameObject.GetComponent<SpriteRenderer>().enabled = false;

        WalkerAnimator.enabled = false;

        HealthBar.enabled = true;
        HealthBarBackground.enabled = true;

        Shadow.GetComponent<Animator>().SetTrigger("idleShadow");
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        WalkerAnimator.enabled = true;

        WalkerAnimator.SetTrigger("reset");

        gameObject.DestroyAPS();
    }

    /// <summary>
    /// Pattern 3 only: toggles walker and shadow visibility at random 0.2 to 1.5 s intervals until
    /// a destroy path stops it.
    /// </summary>
    IEnumerator cloakingWalker()
    {
        while (true)
        {
            float rand = Random.Range(0.2f, 1.5f);

            yield return new WaitForSeconds(rand);

            if (gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                disableRenderer();
            }
            else
            {
                enableRenderer();
            }
        }
    }

    public void disableRenderer()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;

        Shadow.GetComponent<SpriteRenderer>().enabled = false;
    }

    public void enableRenderer()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = true;

        Shadow.GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// Sums aBaseReward over every opened auto-money entry; opened entries worth 10 and 25 pay 35.
    /// With none opened, the reward falls back to 1, so a kill always pays.
    /// </summary>
    public void giveReward()
    {
        long RewardSum = 0;

        for (int i=0; i< AutoGetMoneyManager.insAutoGetMoneyManager.aGetMContent.Count; i++)
        {
            if (AutoGetMoneyManager.insAutoGetMoneyManager.aGetMContent[i].GetComponent<AutoGetMoneyContentManager>().aContentGetMSkill.aIsOpened)
            {
                RewardSum += AutoGetMoneyManager.insAutoGetMoneyManager.aGetMContent[i].GetComponent<AutoGetMoneyContentManager>().aContentGetMSkill.aBaseReward;
            }
        }

        if (RewardSum == 0)
        {
            RewardSum = 1;
        }

        InsCommon.Ins.changeMoney(RewardSum);

        ClearScoreBoardManager.InsClearBoard.addEarnedCoin(RewardSum);

        Vector3 Pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.5f, gameObject.transform.position.z);

        GameObject tmp = PoolingSystem.Instance.InstantiateAPS("CoinReward2", Pos, Quaternion.identity);

        tmp.transform.GetChild(0).GetComponent<TextMeshPro>().text = "+" + InsCommon.Ins.changeBigNumToChar(RewardSum);
    }

    public bool isDiePeople()
    {
        return IsDie;
    }
}
