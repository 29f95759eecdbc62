/*
 * Drives one pooled walking character. It loads stats from game data, steers its Rigidbody2D
 * velocity through slow, stun and pattern effects, tracks hit points and the health bar, and takes
 * the object off the field. setWalkerType must run before initWalker, because initWalker reads the
 * pattern, talk-box name and speed that setWalkerType loads. Hits flow through changeHealth; at
 * zero health destroyWalkerWithReward runs, escape runs destroyWalkerWithDamageToGauge, and stage
 * end runs destroyWalkerWhenStageEnd, each ending in DestroyAPS. The fields BasicWalkerSpeed,
 * SlowedSpeed, StunedSpeed and CurrSpeed, together with the slow and stun flags, decide which
 * vector becomes the velocity, with stun overriding slow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using TMPro;

/// <summary>
/// Expects an Animator, SpriteRenderer and Rigidbody2D on this object. It also expects children at
/// fixed indices: 0 and 1 are sprites (0 also anchors damage text), 3 is the talk box with its text
/// at its own child 1, and 4 carries the AutoAttackManager while auto-attack is on.
/// </summary>
public class People : MonoBehaviour {
    //유니티 콘솔에서 할당해줘야함.
    // 외우고 가자.. 1 == 좌, -1 == 우

    //기본 좌우 반전 스피드
    public Vector2 BasicWalkerSpeed = new Vector2(0, 0);
    //스킬로 깎인 속도
    private Vector2 SlowedSpeed = new Vector2(0, 0);
    //스턴될때 속도
    private Vector2 StunedSpeed = new Vector2 (0, 0);
    //정지
    public Vector2 StopSpeed = new Vector2(0, 0);
    //현재 스피드
    private Vector2 CurrSpeed = new Vector2(0, 0);

    /// <summary>
    /// 속도 계산하는 부분 flipNum, BasicWalkerSpeed(Vector2), isCombination, isDecrese, isStun
    /// FlipNum이 움직임방향, BasicSpeed가 기본속도, isCombination이 스킬 적중여부, isDecrese가 기본속도 감속여부, isStun이 기절했는지 여부
    /// 
    /// </summary>
    public int IsFlipSpeed; //1일때는 좌로, -1일 때는 우로 향하는 것.  함부로 건들지 말것
    /// <summary>
    /// Sign for the vertical part in setCosine; cosineWalker negates it after each step, so
    /// vertical motion alternates up and down.
    /// </summary>
    public int IsFlipYSpeed = 1; //cosine 전용 비율. 
    ///////////////////////

    public SpriteRenderer HealthBar;
    public SpriteRenderer HealthBarBackground;

    private bl_HUDText HUDRoot;

    /// <summary>
    /// Bar width at full health, captured in Awake before any hit shrinks the bar; updateHealthBar
    /// scales against it.
    /// </summary>
    private float DefaultHealtbarScale;

    public Vector3 HealthBarScale;

    /// <summary>
    /// Not clamped by changeHealth, so it can go below zero; every hit method treats a value of
    /// zero or less as death.
    /// </summary>
    public long CurrentHealth;

    public GameObject Shadow;

    /// <summary>
    /// HP from walker data; CurrentMaxHealth adds the stage bonus on top, e.g. HP 100 plus
    /// AddPeopleMaxHealth 20 gives 120.
    /// </summary>
    private long DefaultMaxHealth;

    public long CurrentMaxHealth;

    /// <summary>
    /// Values the code reacts to: 1 turns around on its first hit, 2 speeds up on a hit, 3 runs
    /// cloakingWalker, 4 runs warigariWalker, 5 runs cosineWalker.
    /// </summary>
    public int WalkerPattern;

    /// <summary>
    /// Lane count; initWalker divides by it, so it must be positive for spawn height and scale to
    /// come out finite.
    /// </summary>
    private int PeopleLine;

    private int TouchCount;

    /// <summary>
    /// Base scale, captured on the first OnEnable only; both values being zero marks "not captured
    /// yet".
    /// </summary>
    private float DefaultScaleX;

    private float DefaultSclaeY;

    /// <summary>
    /// Scale after the lane adjustment in initWalker; changePeopleScale grows from and shrinks back
    /// to this width.
    /// </summary>
    private float DefaultConvertScaleX;

    private float DefaultConvertScaleY;

    public GameObject TalkBox;

    private float StunTime = 2.5f;

    public TextMeshPro TalkText;

    private string TalkBoxName;

    /// <summary>
    /// Set once setTalkBox shows the bubble; hit and removal paths check it before hiding the
    /// bubble.
    /// </summary>
    private bool IsTalkSetEnable;

    /// <summary>
    /// Lane-derived order for the talk text; the bubble sprite is drawn one below it.
    /// </summary>
    private int TalkBoxSortingOrder;

    //기획서 데이터
    private GDEStgData StageData;
    private GDEWalkerData WalkerData;

    private GDETalkBoxData TalkBoxData;

    //나머지 컴포넌트
    private Animator WalkerAnimator;

    /// <summary>
    /// Guards against counting a death twice; each hit method returns early once it is set.
    /// </summary>
    private bool IsDie;

    //걷는놈 정보
    private string WalkerType;

    /// <summary>
    /// Coins paid by giveReward; Damage is taken from the gauge when the walker escapes, and
    /// AddGaugeAmount is added to it on a kill.
    /// </summary>
    private long Reward;
    private long Damage;
    private long AddGaugeAmount;
    //최대 기본 속도 Designer님이 설정하시면 됩니다. 정배율
    private float WalkerDefaultSpeed;

    /// <summary>
    /// Slow and stun flags; wherever both are checked, stun is tested first, so it wins.
    /// </summary>
    private bool IsMember2SpeedSKill;
    private bool IsMember4StunSKill;

    /// <summary>
    /// When set, child 4 is an auto-attack object that removal must stop, destroy and uncount.
    /// </summary>
    private bool ImAutoHitWalker;
    /// <summary>
    /// When set, setDefaultSpeed, setSkilledSpeed and setUnSkilledSpeed update the stored vectors
    /// but leave the velocity alone.
    /// </summary>
    private bool ImHitWalker;
    private bool ImBoss;
    private bool IsChangeScale;

    /// <summary>
    /// True while cloakingWalker has the walker hidden; hitWalker ignores hits during that time.
    /// </summary>
    private bool IsCloaking;
    /// <summary>
    /// Step counter for warigariWalker: even values wait long, odd values wait short; reset to 0 on
    /// removal.
    /// </summary>
    private int CurrentDirection;
    /// <summary>
    /// Makes the 2.5x boost in setDoubleSpeed apply once per life; cleared on removal.
    /// </summary>
    private bool isDoubleSpeed;
    /// <summary>
    /// Limits pattern 1 to a single turn-around per life; cleared on removal.
    /// </summary>
    private bool isFlipedOnce;

    private float CurrentAniSpeed = 1.0f;

    /// <summary>
    /// Caches components and reads singletons, so DataManager and SpawnManager instances must
    /// already exist when this object awakes.
    /// </summary>
    private void Awake()
    {
        WalkerAnimator = GetComponent<Animator>();
        StageData = DataManager.InsDataManager.getStageData();
        setPeopleLine();
        HUDRoot = bl_UHTUtils.GetHUDText;
        // Read before any hit, so it records the prefab's full-health width.
        DefaultHealtbarScale = HealthBar.transform.localScale.x;
        TalkBox = transform.GetChild(3).gameObject;
        TalkText = transform.GetChild(3).GetChild(1).GetComponent<TextMeshPro>();
    }

    void Start () {
		
	}

    /// <summary>
    /// AutoWalkerWork에서 계속 풀링에서 Echo가 생성될 때 마다 내 기본크기 갱신하도록 했음.
    /// </summary>
    void OnEnable()
    {
        // Because the object is pooled, later enables keep the first base scale instead of the
        // lane-enlarged scale from the previous life; without the check, each reuse would grow
        // larger.
        if (DefaultScaleX == 0 && DefaultSclaeY == 0)
        {
            DefaultScaleX = GetComponent<Transform>().localScale.x;
            DefaultSclaeY = GetComponent<Transform>().localScale.y;
        }
        // destroyWalkerWhenStageEnd(2) turns the Animator off, so a reused walker needs it back
        // on.
        if (!WalkerAnimator.enabled)
        {
            WalkerAnimator.enabled = true;
        }
    }

    /// <summary>
    /// Loads data through DataManager's set-then-get pair, then fills health, reward, gauge
    /// amounts, pattern and speed. An HP outside int range makes Convert.ToInt32 throw.
    /// </summary>
    public void setWalkerType(string input)
    {
        WalkerType = input;
        TalkBoxName = "Talk" + WalkerType; 
        DataManager.InsDataManager.setWalkerData(WalkerType);
        WalkerData = DataManager.InsDataManager.getWalkerData();
        StageData = DataManager.InsDataManager.getStageData();
        DefaultMaxHealth = Convert.ToInt32(WalkerData.HP);
        CurrentMaxHealth = DefaultMaxHealth;
        CurrentMaxHealth += Convert.ToInt32(StageData.AddPeopleMaxHealth);
        CurrentHealth = CurrentMaxHealth;
        Reward = WalkerData.Reward;
        Damage = WalkerData.Damage;
        AddGaugeAmount = WalkerData.DecreaseHpAmount;
        WalkerPattern = WalkerData.Pattern;
        WalkerDefaultSpeed = WalkerData.Speed;
        // The facing must be set before setDefaultSpeed, which multiplies the data speed by this
        // sign; e.g. Speed 2 gives BasicWalkerSpeed (-2, 0).
        IsFlipSpeed = -1;
        GetComponent<SpriteRenderer>().flipX = true;
        // setDefaultSpeed multiplies WalkerDefaultSpeed in place, so it relies on the fresh value
        // loaded just above; a second call would negate it again.
        setDefaultSpeed();
    }
    /// <summary>
    /// 초기화 해주는 부분.
    /// 1. 워커 초기화와 독특한 행동 코루틴.  ( 괴도, 와리가리, 코싸인..)
    /// 2. 랜덤 소팅오더 초기화
    /// 3. 걷는놈이 스폰되는 위치 초기화..
    /// 4. 체력바 초기화...
    /// 5. 토크박스 초기화 (한번만 불림)
    /// </summary>
    public void initWalker()
    {
        // Clears skill flags left over from the object's previous life in the pool.
        IsMember4StunSKill = false;
        IsMember2SpeedSKill = false;
        // Coroutines are started by name so the removal paths can stop them with the same string.
        if (WalkerPattern == 4)
        {
            StartCoroutine("warigariWalker");
        }

        if(WalkerPattern == 3)
        {
            StartCoroutine("cloakingWalker");
        }

        if(WalkerPattern == 5)
        {
            StartCoroutine("cosineWalker");
        }

        // The int overload excludes the upper bound, so lanes run 0 to PeopleLine inclusive; with
        // PeopleLine 4 there are five lanes.
        int randSortingOrder = UnityEngine.Random.Range(0, PeopleLine + 1);
        // Spacing of 4 per lane leaves room for child 1 (+1), child 0 and the talk text (+2), and
        // the bubble (+1), so parts of one lane never interleave with the next lane.
        GetComponent<SpriteRenderer>().sortingOrder = randSortingOrder * 4;
        transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = randSortingOrder * 4 + 2;
        transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = randSortingOrder * 4 + 1;
        TalkBoxSortingOrder = randSortingOrder * 4 + 2;
        if (!StageManager.InsStageManager.StageData.Boss)
        {
            // Lane 0 sits at y 2.5 and the last lane at -2.5; e.g. PeopleLine 4 and lane 2 give
            // 2.5 - 2 * 1.25 = 0.
            GetComponent<Transform>().position = new Vector3(-22.02f, 2.5f - (randSortingOrder * (5.0f / PeopleLine)), 10);
        } else
        {
            GetComponent<Transform>().position = new Vector3(-21.98f, 1f, 10);
        }
        // Lower lanes are drawn larger: each lane adds 0.7 / PeopleLine; e.g. base 1, PeopleLine 4
        // and lane 4 give 1.7.
        GetComponent<Transform>().localScale = new Vector3(DefaultScaleX + (0.7f / PeopleLine) * randSortingOrder, DefaultSclaeY + (0.7f / PeopleLine) * randSortingOrder, 1);
        DefaultConvertScaleX = GetComponent<Transform>().localScale.x;
        DefaultConvertScaleY = GetComponent<Transform>().localScale.y;

        if (ImAutoHitWalker)
        {
            // Places the auto-attack child 0.3 to the right of the walker and flips its sprite
            // vertically.
            transform.GetChild(4).transform.position = new Vector2(transform.position.x + 0.3f, transform.position.y);
            transform.GetChild(4).GetComponent<SpriteRenderer>().flipY = true;
        }
        WalkerAnimator.SetFloat("AniSpeed", 1);
        resetHealthBar();
        // Runs after positioning because setTalkBox skips walkers above y 2; with PeopleLine 4
        // that leaves lane 0 without talk.
        setTalkBox(TalkBoxName);
    }



    /// <summary> 
    /// HitWalker로 불림. 체력을 Takedamage로 감소시킴.
    /// 0일때 IsDie로 죽음을 표현하고
    /// destroyWalkerWithReward()로 불림.
    /// </summary>
    /// <param name="input">> Amount of Tab>> Takedamage의 input으로 들어감. int32 형태로 들어감.</param>
    public void hitWalker(long input, bool Input) //Java로 따지면 Setter
    {
        // Hits on a dead or cloaked walker do nothing at all, not even sound or text. Input
        // chooses the orange damage colour in changeHealth.
        if (IsDie)
        {
            return;
        }
        if (IsCloaking)
        {
            return;
        }
        if (IsTalkSetEnable)
        {
            TalkBox.SetActive(false);
        }


        // Pattern reactions happen before damage, so a killing hit still flips or boosts first;
        // setDoubleSpeed guards itself against repeats.
        if(WalkerPattern == 1 && !isFlipedOnce)
        {
            setFlip();
            isFlipedOnce = true;
        }

        if(WalkerPattern == 2)
        {
            setDoubleSpeed();
           
        }
        AudioController.Play("HitSound");
        changeHealth(-input, Input);
        if(CurrentHealth <= 0 && !IsDie)     //캐릭터가 죽을 때.... reward를 보내주고 보상이 들어감.
        {
            GetComponent<Rigidbody2D>().velocity = StopSpeed;
            destroyWalkerWithReward();
            IsDie = true;
        }

        // After death the bar is drawn at zero, not at the negative health, which would give a
        // negative width.
        if(!IsDie)
        {
            updateHealthBar(CurrentHealth);
        } else if(IsDie)
        {
            updateHealthBar(0);
        }
    }

    /// <summary>
    /// Same death handling as hitWalker, but without the cloak and talk-box checks, sound, pattern
    /// reactions or the orange text.
    /// </summary>
    public void autoHitWalker(long input)
    {
        if (IsDie)
        {
            return;
        }
        changeHealth(-input, false);
        if (CurrentHealth <= 0 && !IsDie)     //캐릭터가 죽을 때.... reward를 보내주고 보상이 들어감.
        {
            GetComponent<Rigidbody2D>().velocity = StopSpeed;
            destroyWalkerWithReward();
            IsDie = true;
        }

        if (!IsDie)
        {
            updateHealthBar(CurrentHealth);
        }
        else if (IsDie)
        {
            updateHealthBar(0);
        }
    }

    //기본 공격5 맞았을 때
    public void mineHitWalker(int input)
    {
        // Like autoHitWalker but with hit sound; the int amount widens to long for changeHealth.
        if (IsDie)
        {
            return;
        }
        AudioController.Play("HitSound");
        changeHealth(-input, false);
        if (CurrentHealth <= 0 && !IsDie)     //캐릭터가 죽을 때.... reward를 보내주고 보상이 들어감.
        {
            GetComponent<Rigidbody2D>().velocity = StopSpeed;
            destroyWalkerWithReward();
            IsDie = true;
        }

        if (!IsDie)
        {
            updateHealthBar(CurrentHealth);
        }
        else if (IsDie)
        {
            updateHealthBar(0);
        }
    }

    /// <summary>
    /// 피격되면 현재 몸의 색을 빨갛게 바꿈..
    /// BloodneClickManager에서 불림.
    /// </summary>
    /// <returns></returns>
    public IEnumerator twinkleRedMonster()
    {
        GetComponent<SpriteRenderer>().material.color = Color.gray;
        yield return new WaitForSeconds(0.2f);
        GetComponent<SpriteRenderer>().material.color = Color.white;
    }

    /// <summary>
    /// Coroutine
    /// 워커가 피격되면 피격된 느낌으로 워커가 커짐.
    /// </summary>
    /// <returns></returns>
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
        for(int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.01f);
            if (DefaultConvertScaleX < transform.localScale.x)
            {
                transform.localScale = new Vector3(transform.localScale.x - 0.06f, transform.localScale.y - 0.06f, 0);
            }
        }
    }

    /// <summary>
    /// 워커를 클릭하거나 스킬을 클릭해서 체력이 감소할 때 
    /// 지형지물에 출력되는 damage reward는 InsCommon.Ins.RewardDictionary[rewardWarehouse[bigDigit]]에서 파악 가능
    /// 단위를 서로 같게만 해주면.. cool.. 
    /// </summary>
    /// <param name="input"></param>
    public void changeHealth(long input, bool Input)
    {
        CurrentHealth = CurrentHealth + input;
        float randomZ = UnityEngine.Random.Range(-0.2f, +0.1f);
        float biasX = 0.5f;
        float randomY = UnityEngine.Random.Range(0.2f, 0.4f);
        float biasY = 0.2f;

        //숫자가 바뀔 데미지를 생성 .. 
        if (gameObject.activeSelf && !IsDie)
        {
            string textName = "DamagedText1110";
            GameObject DamageText = PoolingSystem.Instance.InstantiateAPS(textName, new Vector3(gameObject.transform.GetChild(0).transform.position.x + biasX, gameObject.transform.GetChild(0).transform.position.y + biasY, 10),Quaternion.identity);
            DamageText.transform.GetChild(0).GetComponent<TextMeshPro>().text = ("-" + InsCommon.Ins.changeBigNumToChar(-input));
            if(Input)
            {
                DamageText.transform.GetChild(0).GetComponent<TextMeshPro>().color = new Color(1.0f, 0.5568628f, 0, 1);
            } else
            {
                DamageText.transform.GetChild(0).GetComponent<TextMeshPro>().color = Color.white;
            }
            DamageText.GetComponent<DamagedText>().setTextCurrSpeed(CurrSpeed);
        }
        StartCoroutine("changePeopleScale");
    }

    /// <summary>
    /// 체력바를 갱신하는 부분
    /// </summary>
    /// <param name="input"></param>
    public void updateHealthBar(long input)
    {
        // Width is proportional to health left, e.g. full width 0.2 with 30 of 120 health gives
        // 0.05; CurrentMaxHealth must be non-zero.
        float tmpScaleMultiplier = (DefaultHealtbarScale * input * 1.0f) / CurrentMaxHealth;
        HealthBar.transform.localScale = new Vector3(tmpScaleMultiplier, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
    }

    //다 죽으면 부하를 줄이기 위해 체력바를 0으로 만들어 버리고 
    //다시 생산될 때 풀링에서 0상태로 꺼내지니까.. 미리 초기화를 시켜줘야함
    public void resetHealthBar()
    {
        // Also revives: clears IsDie and refills health, so initWalker calls it after
        // setWalkerType has set CurrentMaxHealth.
        HealthBar.transform.localScale = new Vector3(0.2f, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        IsDie = false;
        CurrentHealth = CurrentMaxHealth;
    }

    public float getSpeed()
    {
        // setDefaultSpeed has already folded the sign into WalkerDefaultSpeed, so the sign is
        // applied twice here; e.g. Speed 2 and IsFlipSpeed -1 store -2, and this returns 2.
        return IsFlipSpeed * WalkerDefaultSpeed;
    }

    /// <summary>
    /// 기본 속도를 설정해주어야 하는디.. 
    /// </summary>
    public void setDefaultSpeed()
    {
        //이거는 순수 내 스피드 받아오는 거임..
        
        WalkerDefaultSpeed = IsFlipSpeed * WalkerDefaultSpeed;

        //총 스테이지에 따른 이속증가감소
        BasicWalkerSpeed = new Vector2(WalkerDefaultSpeed, 0);
        //적용속도 (스턴, 와나마나 독특한 일들을 다 적용해줌) (결국 이속)
        CurrSpeed = BasicWalkerSpeed;
        WalkerAnimator.SetFloat("AniSpeed", 1);
        // The stored vectors are still updated, so a later setSpeedAsCurrent or unstun can apply
        // them.
        if (ImHitWalker)
        {
            return;
        }
        GetComponent<Rigidbody2D>().velocity = BasicWalkerSpeed;
    }

    /// <summary>
    /// Later assignments override earlier ones, giving priority stun, then slow, then basic.
    /// </summary>
    public void setSpeedAsCurrent()
    {
        GetComponent<Rigidbody2D>().velocity = BasicWalkerSpeed;
        if (IsMember2SpeedSKill)
        {
            GetComponent<Rigidbody2D>().velocity = SlowedSpeed;
        }
        if (IsMember4StunSKill)
        {
            GetComponent<Rigidbody2D>().velocity = StunedSpeed;
        }
    }


    /// <summary>
    /// 20210110 1007 기준으로 와리가리 워커 전용으로 제작하며 개선할 것.
    /// Distance 조정해서 빨라지게 보이게ㄴㄴㄴ
    /// PR에서도 비슷하게 하니까 걍 Distance로 하죠..
    /// 근데 다시 돌아온 거임
    /// </summary>
    public void setDoubleSpeed()
    {
        // Boosts BasicWalkerSpeed once, e.g. -2 becomes -5. Under stun the velocity stays stopped,
        // but the boosted vector is waiting for when the stun ends. Under slow the slowed vector
        // is boosted too. Only the unaffected case speeds up the animation.
        if (!isDoubleSpeed)
        {
            isDoubleSpeed = true;
            BasicWalkerSpeed = new Vector2(BasicWalkerSpeed.x * (2.5f), BasicWalkerSpeed.y);
            if (IsMember4StunSKill)
            {
                GetComponent<Rigidbody2D>().velocity = StunedSpeed;
                CurrSpeed = StunedSpeed;
            }
            else if (IsMember2SpeedSKill)
            {
                SlowedSpeed = new Vector2(SlowedSpeed.x * (2.5f), SlowedSpeed.y);
                GetComponent<Rigidbody2D>().velocity = SlowedSpeed;
                CurrSpeed = SlowedSpeed;
            }
            else
            {
                CurrSpeed = BasicWalkerSpeed;
                GetComponent<Rigidbody2D>().velocity = BasicWalkerSpeed;
                WalkerAnimator.SetFloat("AniSpeed", 1.5f);
            }
        }
    }

    /// <summary>
    /// 20210110 1007 기준으로 와리가리 워커 전용으로 제작하며 개선할 것.
    /// </summary>
    public void setFlip ()
    {
        // Negates both the sign and the stored vectors, so whichever vector is restored later
        // already points the new way. The slowed vector flips even while stunned, and the sprite
        // mirrors in every branch.
        IsFlipSpeed *= -1;
        BasicWalkerSpeed = new Vector2(BasicWalkerSpeed.x * -1, BasicWalkerSpeed.y);
        //스킬 바뀔 때마다 바뀌어서 스탑시켜버림.
        if (IsMember4StunSKill)
        {
            GetComponent<Rigidbody2D>().velocity = StunedSpeed;
            CurrSpeed = StunedSpeed;
            SlowedSpeed = new Vector2(SlowedSpeed.x * -1, SlowedSpeed.y);
            GetComponent<SpriteRenderer>().flipX = !GetComponent<SpriteRenderer>().flipX;
        }else if (IsMember2SpeedSKill)
        {
            SlowedSpeed = new Vector2(SlowedSpeed.x * -1, SlowedSpeed.y);
            GetComponent<Rigidbody2D>().velocity = SlowedSpeed;
            CurrSpeed = SlowedSpeed;
            GetComponent<SpriteRenderer>().flipX = !GetComponent<SpriteRenderer>().flipX;
        }
        else
        {
            CurrSpeed = BasicWalkerSpeed;
            GetComponent<Rigidbody2D>().velocity = BasicWalkerSpeed;
            GetComponent<SpriteRenderer>().flipX = !GetComponent<SpriteRenderer>().flipX;
        }
    }

    public void setCosine()
    {
        // The vertical part is recomputed from x each call instead of accumulating; e.g. x -2 with
        // IsFlipYSpeed 1 gives y -3, and the next step gives +3. While stunned, only the basic
        // vector is updated.
        BasicWalkerSpeed = new Vector2(BasicWalkerSpeed.x, (BasicWalkerSpeed.x * IsFlipYSpeed * 1.5f));
        //스킬 바뀔 때마다 바뀌어서 스탑시켜버림.
        if (IsMember4StunSKill)
        {
            GetComponent<Rigidbody2D>().velocity = StunedSpeed;
            CurrSpeed = StunedSpeed;
        }
        else if (IsMember2SpeedSKill)
        {
            SlowedSpeed = new Vector2(SlowedSpeed.x, (SlowedSpeed.x * IsFlipYSpeed * 1.5f));
            GetComponent<Rigidbody2D>().velocity = SlowedSpeed;
            CurrSpeed = SlowedSpeed;
        }
        else
        {
            CurrSpeed = BasicWalkerSpeed;
            GetComponent<Rigidbody2D>().velocity = BasicWalkerSpeed;
        }
    }

    /// <summary>
    /// 스킬셋 만약에 바뀌지 않는 부분이라면, EffectConnect에서 나누는게 맞다??
    /// </summary>
    public void setSkilledSpeed(float input)
    {
        IsMember2SpeedSKill = true;
        SlowedSpeed = new Vector2(BasicWalkerSpeed.x * (input), 0);
        CurrSpeed = SlowedSpeed;
        if (ImHitWalker)
        {
            return;
        }
        if (IsMember4StunSKill)
        {
            return;
        }
        GetComponent<Rigidbody2D>().velocity = SlowedSpeed;
    }

    /// <summary>
    /// 스턴 EffectConnect에서 적용됨.
    /// </summary>
    public void setStun()
    {
        // Applies regardless of ImHitWalker; the slow flag stays as it was so setUnSkilledStun can
        // return to the slowed speed.
        IsMember4StunSKill = true;
        CurrSpeed = StunedSpeed;
        GetComponent<Rigidbody2D>().velocity = StunedSpeed;
    }

    /// <summary>
    /// While stunned, the walker stays stopped here; setUnSkilledStun later sees the slow flag
    /// cleared and restores the basic speed.
    /// </summary>
    public void setUnSkilledSpeed()
    {
        IsMember2SpeedSKill = false;
        WalkerAnimator.SetFloat("AniSpeed", 1);
        SlowedSpeed = new Vector2(0, 0);
        if (ImHitWalker)
        {
            return;
        }
        if (IsMember4StunSKill)
        {
            return;
        }
        GetComponent<Rigidbody2D>().velocity = BasicWalkerSpeed;
        CurrSpeed = BasicWalkerSpeed;
    }

    public void setUnSkilledStun()
    {
        // Falls back to the slowed vector if a slow is still active, otherwise to the basic one;
        // ImHitWalker is not consulted here.
        IsMember4StunSKill = false;
        if (IsMember2SpeedSKill)
        {
            CurrSpeed = SlowedSpeed;
            GetComponent<Rigidbody2D>().velocity = SlowedSpeed;
            CurrSpeed = SlowedSpeed;
        }
        else
        {
            CurrSpeed = BasicWalkerSpeed;
            GetComponent<Rigidbody2D>().velocity = BasicWalkerSpeed;
        }
    }

    public void setCurrentAniSpeed(float input)
    {
        CurrentAniSpeed = input;
        WalkerAnimator.SetFloat("AniSpeed", CurrentAniSpeed);
    }

    public Vector2 getCurrSpeed()
    {
        return CurrSpeed;
    }

    /// <summary>
    /// StageManager의 decreaseSpawnSpeed를 통해 증가함 .그리고 외우는게 좋음..
    /// </summary>
    public void setPeopleLine()
    {
        // Reads the lane count once; changes in SpawnManager are not seen until this is called
        // again.
        PeopleLine = SpawnManager.InsSpawnManager.PeopleLine;
    }

    /// <summary>
    /// 마지막 보스의 경우에는 보상을 주지 않고 경감해줌. 예외사항만 잘 처리 해주면 끝.
    /// </summary>
    public void destroyWalkerWithDamageToGauge()
    {
        StartCoroutine("coroutineDestroyWalkerWithDamageToGauge");
    }

    /// <summary>
    /// coroutine 폭탄 관련한 어노미한 부분에 대해서 
    /// </summary>
    /// <returns></returns>
    private IEnumerator coroutineDestroyWalkerWithDamageToGauge()
    {
        // Escape path. It first tears down auto-attack, pattern coroutines and the talk bubble. A
        // boss stops, plays death and fails the stage without returning to the pool. Any other
        // walker drains the gauge.
        if(ImAutoHitWalker)
        {
            SpawnManager.InsSpawnManager.minusAutoAttackCount();
            transform.GetChild(4).GetComponent<AutoAttackManager>().stopAutoAttack();
            Destroy(gameObject.transform.GetChild(4).gameObject);
            setImAutoHitWalker(false);
        }
        if(WalkerPattern == 3)
        {
            StopCoroutine("cloakingWalker");
            if (!gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                enableRenderer();
            }
        }
        if (WalkerPattern == 4)
        {
            StopCoroutine("warigariWalker");
        }

        if(WalkerPattern == 5)
        {
            StopCoroutine("cosineWalker");
        }

        if (IsTalkSetEnable)
        {
            TalkBox.SetActive(false);
        }
        if (ImBoss)
        {
            GetComponent<Rigidbody2D>().velocity = StopSpeed;
            WalkerAnimator.SetTrigger("idleToDie");
            StageManager.InsStageManager.setStageFailed();
        } else
        {
            IsDie = true;
            GetComponent<Rigidbody2D>().velocity = StopSpeed;
            long TmpDamage = Damage;
            if (InsItem.ItemIns.getItemPatternEnable(5))
            {
                // Item pattern 5 shifts the drain, and the result is floored at zero, e.g. Damage
                // 10 with stat -15 gives -5, then 0.
                TmpDamage = (long)Mathf.RoundToInt(TmpDamage + InsItem.ItemIns.getItemStatOfPattern(5));
                if(TmpDamage < 0)
                {
                    TmpDamage = 0;
                }
            }
            StageManager.InsStageManager.decreaseGauge(TmpDamage);


            // The facing sign picks the left or right text prefab and offset: 1.2 to the left for
            // sign 1, 0.8 to the right for sign -1; other values show no text.
            if (IsFlipSpeed == 1)
            {
                if (!ImBoss)
                {
                    Vector3 SpawnPos = new Vector3(gameObject.transform.position.x - 1.2f, gameObject.transform.position.y + 0.5f, gameObject.transform.position.z);
                    GameObject rewardText = PoolingSystem.Instance.InstantiateAPS("UnTabomRewardRight", SpawnPos, Quaternion.identity);
                    rewardText.transform.GetChild(0).GetComponent<TextMeshPro>().text = "-" + TmpDamage.ToString();
                }
            }
            else if (IsFlipSpeed == -1)
            {
                if (!ImBoss)
                {
                    Vector3 SpawnPos = new Vector3(gameObject.transform.position.x + 0.8f, gameObject.transform.position.y + 0.5f, gameObject.transform.position.z);
                    GameObject rewardText = PoolingSystem.Instance.InstantiateAPS("UnTabomRewardLeft", SpawnPos, Quaternion.identity);
                    rewardText.transform.GetChild(0).GetComponent<TextMeshPro>().text = "-" + TmpDamage.ToString();
                }
            }

            // After 0.5 s it lowers the live-walker count, clears per-life fields and returns to
            // the pool; unlike destroyObject it leaves renderers and animator triggers as they
            // are.
            yield return new WaitForSeconds(0.5f);
            SpawnManager.InsSpawnManager.minusEnableWalkerNum();
            CurrentDirection = 0;
            isDoubleSpeed = false;
            isFlipedOnce = false;
            gameObject.DestroyAPS();
        }

    }

    /// <summary> 
    /// 타일 클릭,, 클릭을 통해서 이제 Walker 가 죽는놈.. 
    /// </summary>
    /// 
    public void destroyWalkerWithReward()
    {
        // Stopping the cloaking coroutine can leave the sprite hidden, so renderers are switched
        // back on for the death animation.
        if (WalkerPattern == 3)
        {
            StopCoroutine("cloakingWalker");
            if (!gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                enableRenderer();
            }
        }
        if (WalkerPattern == 4)
        {
            StopCoroutine("warigariWalker");
        }

        if(WalkerPattern == 5)
        {
            StopCoroutine("cosineWalker");
        }
        IsDie = true;
        WalkerAnimator.SetFloat("AniSpeed", 1.0f);
        // A boss kill pays, clears the stage and counts achievement 8; an ordinary kill fills the
        // gauge, shows text, counts achievement 7 and the kill total, pays, hides the bar and
        // lowers the live-walker count. Both then hand off to destroyObject.
        if (ImBoss)
        {
            giveReward(0);
            AudioController.Play("CoinGet");
            StageManager.InsStageManager.clearStageFromOtherScript();
            Shadow.GetComponent<Animator>().SetTrigger("dieShadow");
            WalkerAnimator.SetTrigger("idleToDie");
            StartCoroutine("destroyObject");
            InsAchievement.AchievementIns.aAchieveList[8].addCurrentAchieve(1);

        }
        else
        {
            long TmpDamage = AddGaugeAmount;
            if (InsItem.ItemIns.getItemPatternEnable(4))
            {
                // Item pattern 4 bonus is added and cast to long, dropping any fraction, e.g. 5 +
                // 2.7 gives 7.
                TmpDamage =(long) (TmpDamage + InsItem.ItemIns.getItemStatOfPattern(4));
            }
            StageManager.InsStageManager.increaseGauge(TmpDamage);
            //display 부분
            if (!ImBoss)
            {
                Vector3 SpawnPos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.5f, gameObject.transform.position.z);
                GameObject rewardText = PoolingSystem.Instance.InstantiateAPS("TabomReward", SpawnPos, Quaternion.identity);
                rewardText.transform.GetChild(0).GetComponent<TextMeshPro>().text = "+" + TmpDamage.ToString();
            }

            InsAchievement.AchievementIns.aAchieveList[7].addCurrentAchieve(1);
            InsCommon.Ins.aTotalKillWalker++;

            //기본 보상을 받게 됨..


            giveReward(0);
            HealthBar.enabled = false;
            HealthBarBackground.GetComponent<Renderer>().enabled = false;
            Shadow.GetComponent<Animator>().SetTrigger("dieShadow");
            WalkerAnimator.SetTrigger("idleToDie");
            setImHitWalker(false);
            SpawnManager.InsSpawnManager.minusEnableWalkerNum();
            AudioController.Play("CoinGet");
            StartCoroutine("destroyObject");
        }
    }

    /// <summary>
    /// 스테이지를 캔슬하거나 나갈 때 발생 1은 기본적으로 나가는거 (보상받고), 2는 다른 창에 비해 그림을 제거 (언제 꺼질지 모르니까)
    /// 3은 발 뗄 때
    /// </summary>
    /// <param name="input"></param>
    public void destroyWalkerWhenStageEnd(int input)
    {
        if (WalkerPattern == 3)
        {
            StopCoroutine("cloakingWalker");
            if (!gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                enableRenderer();
            }
        }
        if (WalkerPattern == 4)
        {
            StopCoroutine("warigariWalker");
        }
        if (WalkerPattern == 5)
        {
            StopCoroutine("cosineWalker");
        }
        WalkerAnimator.SetFloat("AniSpeed", 1.0f);
        if (IsDie)
        {
            return;
        }
        StopCoroutine("setSpeedOnNonTouch");
        GetComponent<Rigidbody2D>().velocity = StopSpeed;
        HealthBar.transform.localScale = new Vector3(0, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        HealthBar.enabled = false;
        HealthBarBackground.GetComponent<Renderer>().enabled = false;
        if (input == 1)
        {
            giveReward(1);
            Shadow.GetComponent<Animator>().SetTrigger("dieShadow");
            WalkerAnimator.SetTrigger("idleToDie");
        }
        else if (input == 2)
        {
            WalkerAnimator.enabled = false;
        }
        // Each call sets the live-walker count straight to zero rather than decrementing it.
        SpawnManager.InsSpawnManager.setEnableWalkerNum(0);
        StartCoroutine("destroyObject");
    }

    /// <summary>
    /// 걷는놈을 0.5기다렸다가 보이지 않게? 꺼지게? 하는 부분.
    /// </summary>
    /// <returns></returns>
    private IEnumerator destroyObject()
    {
        // The first 0.5 s lets the death animation play before auto-attack and the talk bubble are
        // removed. After the second 0.5 s the object is parked off-screen and its renderers, bar,
        // shadow, animator and per-life fields are reset, so the next pooled use starts clean.
        yield return new WaitForSeconds(0.5f);
        if (ImAutoHitWalker)
        {
            SpawnManager.InsSpawnManager.minusAutoAttackCount();
            transform.GetChild(4).GetComponent<AutoAttackManager>().stopAutoAttack();
            Destroy(gameObject.transform.GetChild(4).gameObject);
            setImAutoHitWalker(false);
        }
        if (IsTalkSetEnable)
        {
            TalkBox.SetActive(false);
        }
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        WalkerAnimator.enabled = false;
        GetComponent<Transform>().position = new Vector3(-35.72f, 2.5f, 10.0f);
        TouchCount = 0;
        HealthBar.GetComponent<Renderer>().enabled = true;
        HealthBarBackground.GetComponent<Renderer>().enabled = true;
        Shadow.GetComponent<Animator>().SetTrigger("idleShadow");
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        WalkerAnimator.enabled = true;
        WalkerAnimator.SetTrigger("reset");
        CurrentDirection = 0;
        isDoubleSpeed = false;
        isFlipedOnce = false;
        gameObject.DestroyAPS();
        
    }

    /// <summary>
    /// 자동공격 상태 전환 및 자동공격이 꺼진 상황에 대한 구현 코드.
    /// </summary>
    /// <param name="input"></param>
    /// 
    public void setImAutoHitWalker(bool input)
    {
        // Only stores the flag; removal paths read it to clean up child 4 and the auto-attack
        // count.
        ImAutoHitWalker = input;
    }

    public void setImHitWalker(bool input)
    {
        ImHitWalker = input;
    }

    /// <summary>
    /// Alternates a long leg (0.7–5.5 s) with a short one (0.1–0.5 s), turning after each, e.g.
    /// counter 0 waits long and flips, then counter 1 waits briefly and flips back.
    /// </summary>
    private IEnumerator warigariWalker()
    {
        while (true)
        {
            if (CurrentDirection % 2 == 0)
            {
                float rand = UnityEngine.Random.Range(0.7f, 5.5f);
                yield return new WaitForSeconds(rand);
            }
            else if (CurrentDirection % 2 == 1)
            {
                float rand = UnityEngine.Random.Range(0.1f, 0.5f);
                yield return new WaitForSeconds(rand);
            }
            CurrentDirection++;
            setFlip();
        }
    }

    /// <summary>
    /// Visible for 0.2–1.5 s, hidden for 0.1–0.2 s; both times are drawn every loop but only the
    /// one for the current state is used, and IsCloaking mirrors the hidden state.
    /// </summary>
    private IEnumerator cloakingWalker()
    {
        while (true)
        {
            float randFlip = UnityEngine.Random.Range(0.2f, 1.5f);
            float randCloakingFlip = UnityEngine.Random.Range(0.1f, 0.2f);
            if (gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                IsCloaking = true;
                disableRenderer();
                yield return new WaitForSeconds(randCloakingFlip);
            }
            else if (!gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                IsCloaking = false;
                enableRenderer();
                yield return new WaitForSeconds(randFlip);
            }

        }
    }

    /// <summary>
    /// Applies the current vertical sign, then flips it, so each 0.1–0.5 s step heads the other way
    /// vertically.
    /// </summary>
    private IEnumerator cosineWalker()
    {
        while (true)
        {
            setCosine();
            IsFlipYSpeed *= -1;
            float rand = UnityEngine.Random.Range(0.1f, 0.5f);
            yield return new WaitForSeconds(rand);
        }
    }
    /// <summary>
    /// 아이템의 이벤트인 유령 아이템을 먹었을 때 이펙트가 되는 투명부분에 대한 내용.
    /// </summary>


    public void disableRenderer()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        Shadow.GetComponent<SpriteRenderer>().enabled = false;
        HealthBar.GetComponent<Renderer>().enabled = false;
        HealthBarBackground.GetComponent<Renderer>().enabled =false;
    }

    public void enableRenderer()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        Shadow.GetComponent<SpriteRenderer>().enabled = true;
        HealthBar.GetComponent<Renderer>().enabled = true;
        HealthBarBackground.GetComponent<Renderer>().enabled = true;
    }

    /// <summary>
    /// Walker가 주는 보상... 근접공격, 유닛, UnTabom 모두 다 동일함..
    /// 200709기준: 그리고 어차피 Damage 2배가 없으니까..
    /// </summary>
    /// <param name="input">1이면 일반적으로 워커 보상을 주는거고, 나머지는 다른 보상임</param>
    public void giveReward(int Input)
    {
        long rand_reward = Reward; //20%로 받는 보상.
        float rand = UnityEngine.Random.Range(0f, 1000f);
        if(InsItem.ItemIns.getItemPatternEnable(12))
        {
            rand_reward = (long)(Mathf.Round(rand_reward + (rand_reward * InsItem.ItemIns.getItemStatOfPattern(12))));
        }
        if (rand < 100f && InsItem.ItemIns.getItemPatternEnable(2))
        {
            rand_reward = (long)(rand_reward + (rand_reward * InsItem.ItemIns.getItemStatOfPattern(2)));
        }
        InsCommon.Ins.changeMoney(rand_reward);
        ClearScoreBoardManager.InsClearBoard.addEarnedCoin(rand_reward);
        Vector3 SpawnPos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 0.5f, gameObject.transform.position.z);
        if (Input == 1)
        {
            GameObject rewardText = PoolingSystem.Instance.InstantiateAPS("CoinReward2", SpawnPos, Quaternion.identity);
            rewardText.transform.GetChild(0).GetComponent<TextMeshPro>().text = "+" + InsCommon.Ins.changeBigNumToChar(rand_reward);
        } else if (Input == 0)
        {
            float randDist = UnityEngine.Random.Range(0f, 0.5f);
            Vector3 SpawnPosTmp = new Vector3(PositioningManager.InsPosition.BigCoin.transform.position.x + randDist, PositioningManager.InsPosition.BigCoin.transform.position.y + 0.1f, PositioningManager.InsPosition.BigCoin.transform.position.z);
            GameObject rewardText = PoolingSystem.Instance.InstantiateAPS("CoinReward3", SpawnPosTmp, Quaternion.identity);
            rewardText.transform.GetChild(0).GetComponent<TextMeshPro>().text = "+" + InsCommon.Ins.changeBigNumToChar(rand_reward);
        }

    }

    /// <summary>
    /// Walkers above y 2 get no talk. One of five lines is chosen; a non-boss shows it when
    /// randTalkPro is 0 or 1 out of 0–9 (20%), and a boss always shows it, since &amp;&amp; binds
    /// tighter than ||.
    /// </summary>
    public void setTalkBox (string input)
    {
        if (transform.position.y > 2)
        {
            return;
        }
        int randTalkPro = UnityEngine.Random.Range(0, 10);
        int randTalkChat = UnityEngine.Random.Range(0, 5);
        string talkString = null;
        DataManager.InsDataManager.setTalkBoxData(input);
        TalkBoxData = DataManager.InsDataManager.getTalkBoxData();
        switch (randTalkChat)
        {
            case 0:
                talkString = TalkBoxData.Talk1;
                break;
            case 1:
                talkString = TalkBoxData.Talk2;
                break;
            case 2:
                talkString = TalkBoxData.Talk3;
                break;
            case 3:
                talkString = TalkBoxData.Talk4;
                break;
            case 4:
                talkString = TalkBoxData.Talk5;
                break;
        }
        if (randTalkPro < 2 && !ImBoss || ImBoss)
        {
            TalkBox.SetActive(true);
            TalkBox.GetComponentInChildren<MeshRenderer>().sortingOrder = TalkBoxSortingOrder;
            TalkBox.GetComponentInChildren<SpriteRenderer>().sortingOrder = TalkBoxSortingOrder - 1;
            TalkText.text = talkString;
            IsTalkSetEnable = true;

        }
    }

    public bool isDiePeople()
    {
        return IsDie;
    }

    /// <summary>
    /// Selects the boss branches in removal and talk; spawn placement in initWalker reads the
    /// stage's Boss flag instead.
    /// </summary>
    public void setImBoss(bool input)
    {
        ImBoss = input;
    }

    public bool getImBoss()
    {
        return ImBoss;
    }
}
