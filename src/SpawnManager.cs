/*
 * Drives gameplay spawning. updateData reads the current stage to get walker kinds and spawn
 * weights, or a boss. It fills pooling slots from index 7 and passes each kind to
 * ShowNewWalkerManager for first-sighting popups. startToSpawn launches either a single boss spawn
 * or the looping walker, bonus and drunken-people coroutines, and stopToSpawn halts them all.
 * Update places touch boxes where the screen is touched, scaled by active skills and items.
 * EnableWalkerNum and CurrentAutoAttackCount are counters that other scripts adjust through the
 * public methods.
 */
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class SpawnManager : MonoBehaviour
{
	public static SpawnManager InsSpawnManager;
	public GameObject TouchBox;
	public GameObject AutoAttackPointer;
	public GameObject QuitSet;

	GameDataEditor.GDEStgData StageData;	

	string[] KindOfMonster;
	string[] MonsterRate;
	/// <summary>
	/// Integer weights parallel to KindOfMonster, in the same order as the stage's rate list.
	/// </summary>
	int[] IntMonsterRate;
	string SpawnWalkerType;
	int Sum;
	bool IsBoss;
	string BossName;	

	/// <summary>
	/// Toggled by setTouchBoxSkillEnable, and applies the member skill multiplier in setScale.
	/// </summary>
	bool IsMemberTouchBoxSKillIng = false;
	
	int CurrentAutoAttackCount = 0;

	public float WaitSecond = 0.1f;
	public float WaitBossSecond = 10.0f;
	public float WaitBonusSecond = 10.0f;
	public float WaitDruneknManSecond = 10.0f;	

	int LimitAutoAttackNum = 2;

	private bool IsShowBoxOn = false;
	public bool DontWantShowBox = false;

	private int EnableWalkerNum = 0;
	

	//Touch Box Setting -----------------
	public int PeopleLine = 10;
	float TouchBoxDefaultSize = 0.95f;
	float TouchBoxSize = 0.95f;
	bool IsTouchBoxCreate = true;

	
	public SpawnManager()
	{
		InsSpawnManager = this;
	}

	void Awake()
	{
		InsSpawnManager = this;
		TouchBoxSize = TouchBoxDefaultSize;		
	}
	
	void Start()
	{		
		if(IsShowBoxOn == true) return;
	}
	
	void Update ()
	{	
		// Escape is checked before the touch-box guards, so the option set opens even while touch
		// boxes are disabled.
		if(Input.GetKeyUp(KeyCode.Escape))
		{			
			ButtonManager.InsButtonManager.setOptionSet();
		}

		if(IsTouchBoxCreate == false) return;

		if(ButtonManager.IsOnScroll == true) return;

		if(Input.touchCount>0)
		{
			// Only the first two touches are considered, and each spawns a box only on the frame
			// it begins.
			for(int i=0; i<2 && i<Input.touchCount; i++)
			{
				if(Input.touches[i].phase==TouchPhase.Began)
				{
					Vector2 CreatePosition = Camera.main.ScreenToWorldPoint(Input.touches[i].position);
					// The z value of 10 places the pooled box in front of the camera after the
					// screen-to-world conversion.
					GameObject Tmp = PoolingSystem.Instance.InstantiateAPS(TouchBox.name, new Vector3(CreatePosition.x, CreatePosition.y, 10), Quaternion.identity);
					Tmp.GetComponent<Transform>().localScale = setScale();
					
					
				}					
			}			
		}
	}
	
	IEnumerator createDrunkenPeople()
	{
		while(true)
		{
			yield return new WaitForSeconds(10.0f);
			GameObject Tmp = PoolingSystem.Instance.InstantiateAPS("DrunkenPeople");			
		}
	}

	IEnumerator createPeople()
	{		
		while(true)
		{						
			// The limit is read once per iteration, so a change applies from the next spawn.
			int TmpLimitAuto = LimitAutoAttackNum;			

			// Throttles only when more than 10 walkers are counted, and then waits until the count
			// is below 120.
			if(EnableWalkerNum > 10)
			{
				yield return new WaitUntil (() => EnableWalkerNum < 120);
			}
			
			float TmpWaitSec = WaitSecond;

			yield return new WaitForSeconds(TmpWaitSec);
			
			SpawnWalkerType = selectWalkerType();			
			GameObject Tmp = PoolingSystem.Instance.InstantiateAPS(SpawnWalkerType);
			Tmp.GetComponent<People>().setWalkerType(SpawnWalkerType);			

			// Jewel skill 3 attaches an auto-attack pointer to new walkers until
			// CurrentAutoAttackCount reaches the limit. The count only rises here.
			if(CurrentAutoAttackCount < TmpLimitAuto && InsJewelSkilll.JewelSkill.getIsSkillEnable(3) == true)
			{
				GameObject TMPAutoAttackPointer;
				TMPAutoAttackPointer = Instantiate(AutoAttackPointer) as GameObject;
				TMPAutoAttackPointer.transform.parent = Tmp.transform;
				TMPAutoAttackPointer.GetComponent<AutoAttackManager>().startAutoAttack(Tmp);
				plusAutoAttackCount();
				Tmp.GetComponent<People>().setImAutoHitWalker(true);

			}						
			Tmp.GetComponent<People>().initWalker();
			plusEnableWalkerNum();
			ClearScoreBoardManager.InsClearBoard.addEarnedTotalWalker(1);			
		}	

		
	}

	IEnumerator createBoss()
	{
		Debug.Log("bossssibal");
		yield return new WaitForSeconds(0.05f);
		GameObject Tmp = PoolingSystem.Instance.InstantiateAPS(BossName);
		Tmp.GetComponent<People>().setImBoss(true);
		Tmp.GetComponent<People>().setWalkerType(BossName);
		Tmp.GetComponent<People>().initWalker();
		
	}

	IEnumerator createBonus()
	{
		while(true)
		{
			// The int overload returns 0 to 59, so each bonus waits between 10 and 69 seconds with
			// the default WaitBonusSecond.
			float AddRand = Random.Range(0, 60);
			yield return new WaitForSeconds(WaitBonusSecond + AddRand);			
			GameObject Tmp = PoolingSystem.Instance.InstantiateAPS("Special99");
		}
	}

	/// <summary>
	/// Weighted pick. With weights [3,1], the sum is 4. A roll of 3.5 is not below 3, so 3 is
	/// subtracted, and the remaining 0.5 is below 1, giving the second kind. Index 0 is the
	/// fallback.
	/// </summary>
	public string selectWalkerType()
	{     
        int sum = 0;
        foreach (int value in IntMonsterRate)
        {
            sum += value;
        }
        float randomNumber = Random.value * sum;

        for (int i = 0; i < IntMonsterRate.Length; i++)
        {
            if (randomNumber < IntMonsterRate[i])
            {
                return KindOfMonster[i];
            }
            else
            {
                randomNumber -= IntMonsterRate[i];
            }
        }
        
        return KindOfMonster[0];
    }	

	public void updateData()
	{
		StageData = DataManager.InsDataManager.getStageData();

		if(StageData != null)
		{
			IsBoss = StageData.Boss;
		}
		//지정 스테이지가 없으면 보스는 없다
		else if(StageData == null)
		{
			IsBoss = false;
		}
		
		// A boss stage loads only the boss prefab into slot 7, and the walker lists keep their
		// previous values.
		if(IsBoss == true)
		{
			BossName = StageData.BossName;

			ShowNewWalkerManager.InsShowNewWalker.checkNewBoss(BossName);

			PoolingSystem.Instance.poolingItems[7].prefab = Resources.Load("6.Prefeb/Boss/" + BossName, typeof(GameObject)) as GameObject;
			PoolingSystem.Instance.poolingItems[7].amount = 5;			
		}


		if(IsBoss == false && StageData != null)
		{
			//출몰 보행자 종류
			KindOfMonster = new string[StageData.MonsterNum.Length / 2];
			int j = 0;
			for(int i=0; i<StageData.MonsterNum.Length; i+=2)
			{
				KindOfMonster[j] = StageData.MonsterNum.Substring(i, 2);

				// Each kind is passed on so first sightings trigger the popup, unless
				// DontWantShowBox suppresses it.
				if(DontWantShowBox == false)
				{
					ShowNewWalkerManager.InsShowNewWalker.checkNewWalker(KindOfMonster[j]);
				}
				j++;
			}

			//각 보행자 출몰 비율
			MonsterRate = StageData.rate.Split(',');
			if(MonsterRate != null)
			{
				IntMonsterRate = new int[MonsterRate.Length];
				for(int i=0; i<MonsterRate.Length; i++)
				{
					IntMonsterRate[i] = int.Parse(MonsterRate[i]);				
					Sum += IntMonsterRate[i];
				}
			}       

			// Kind i goes into pooling slot i+7, with 20 instances each.
			for(int i = 0; i < KindOfMonster.Length; i ++)
			{            
				PoolingSystem.Instance.poolingItems[i+7].prefab = Resources.Load("6.Prefeb/WalkerPrefeb/" + KindOfMonster[i], typeof(GameObject)) as GameObject;
				PoolingSystem.Instance.poolingItems[i+7].amount = 20;            
			}
		}

		// Rebuilds the pools after the slot prefabs change.
		PoolingSystem.Instance.updatePoolingSystem();
		
	}
	
	public void stopToSpawn()
	{
		StopAllCoroutines();
		ShowNewWalkerManager.InsShowNewWalker.aIsCorountineRunning = false;
	}
	
	public void startToSpawn()
	{                
		// Setting this first blocks ShowNewWalkerManager from queuing another delayedSpawn.
		ShowNewWalkerManager.InsShowNewWalker.aIsCorountineRunning = true;
		// Clears any running spawn loops before new ones start, so repeated calls never stack
		// coroutines.
		StopAllCoroutines();
        if (IsShowBoxOn == true) return;

        if (IsBoss == true)
        {
            StartCoroutine("createBoss");
        }

        else
        {
			StartCoroutine("createPeople");
			StartCoroutine("createBonus");

        	StartCoroutine("createDrunkenPeople");        	
        }
    }

    public void updateAndSpawn()
    {
    }

	public void stopToSpawnTouchBox()
	{
		IsTouchBoxCreate = false;
	}

	public void startToSpawnTouchBox()
	{
		IsTouchBoxCreate = true;
	}
	
	/// <summary>
	/// With the base 0.95 and an enabled jewel skill 1 stat of 1.2, the scale becomes 1.14. The
	/// member skill multiplier is then applied on top.
	/// </summary>
	public Vector3 setScale()
    {        
        float TmpScale = TouchBoxSize;

		if(InsJewelSkilll.JewelSkill.getIsSkillEnable(1) == true)
		{
			TmpScale *= InsJewelSkilll.JewelSkill.getSkillStat(1);
		}		

		if(IsMemberTouchBoxSKillIng == true)
		{
			TmpScale = setMemberSkilledScale(TmpScale);		
		}
			
		return new Vector3(TmpScale, TmpScale, 1.0f);
    }

	/// <summary>
	/// The item pattern 6 bonus adds a fraction of the skill stat. A stat of 1.5 and a pattern
	/// value of 0.2 give 1.8, so an input of 1.0 returns 1.8.
	/// </summary>
	public float setMemberSkilledScale(float Input)
	{					
		float TmpNum = InsMemberSkill.MemberSkill.aGetSkillList[0].aSkillStat;

		if(InsItem.ItemIns.getItemPatternEnable(6) == true)
		{
			TmpNum = TmpNum + (TmpNum * InsItem.ItemIns.getItemStatOfPattern(6));
		}

		float aReturnValue = Input * TmpNum;
		return aReturnValue;
	}

	public void setTouchBoxDefaultSize()
	{
		TouchBoxSize = TouchBoxDefaultSize;
	}

	public bool getIsTouchBoxCreate()
	{
		return IsTouchBoxCreate;
	}

	//	AutoAttack ------
	public void plusAutoAttackCount()
	{
		CurrentAutoAttackCount += 1;
	}

    public void minusAutoAttackCount()
    {
        CurrentAutoAttackCount -= 1;
    }    


    public bool getIsShowBox()
    {
        return IsShowBoxOn;
    }

    /// <summary>
    /// When true, startToSpawn starts nothing until it is cleared.
    /// </summary>
    public void setIsShowBox(bool input)
    {
        IsShowBoxOn = input;
    }

	public int getEnableWalkerNum()
	{
		return EnableWalkerNum;
	}
	public void plusEnableWalkerNum()
	{
		EnableWalkerNum ++;
	}

	public void minusEnableWalkerNum()
	{
		EnableWalkerNum --;
	}

	public void setEnableWalkerNum(int input)
	{
		EnableWalkerNum = input;
	}

	public void setTouchBoxSkillEnable(bool input)
	{
		IsMemberTouchBoxSKillIng = input;
	}
}
