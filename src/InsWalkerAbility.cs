using System.Collections.Generic;
using UnityEngine;

//행인 관련 스킬을 관리하는 스크립트
//이건 그 스킬을 열때마다 생성
public class InsWalkerAbility : CommonWalkerAbility
{
    //들어간 행인 별 스킬 갯수를 유지하는 legacy
    int OpendAbilityEA = 0;
    List<string> OpendWalkerType = new List<string>();

    //행인 스킬 리스트 : 직접 건드리지 않고 Spawn매니저를 통해 간접적으로 가져옴
    List<CommonWalkerAbility> WalkerAbilityList = new List<CommonWalkerAbility>();

    //File Name을 주기 위한 알파벳 변수
    int FirstAlpha = 65;
    int SecondAlpha = 66;
    int ContentEA = 6;

    //이 클래스가 불린 순간 insData에 등록
    public static InsWalkerAbility WalkerAbilityIns = new InsWalkerAbility();
    public List<CommonWalkerAbility> aAbilityList
    {
        get
        {
            return WalkerAbilityList;
        }

        set
        {
            WalkerAbilityList = value;
        }
    }

    //싱글톤
    public InsWalkerAbility()
    {
        WalkerAbilityIns = this;
    }

    //이 스킬에 내용물이 생성됨
    public void createContent()
    {
        //몇개나 생성될 것인가
        for (int i = 0; i < ContentEA; i++)
        {
            //File Name이 될 알파벳
            char FAlpha = System.Convert.ToChar(FirstAlpha);
            char SAlpha = System.Convert.ToChar(SecondAlpha);
            string FileName = "Fan" + FAlpha + SAlpha;
    
            //그에 맞는 GDE데이터 가져옴
            DataManager.InsDataManager.setFanData(FileName);
            GameDataEditor.GDEFanData fanData = DataManager.InsDataManager.getFanData();

            string aName = fanData.Name;
            int _MaxLevel = fanData.MaxLevel;
            int _Pattern = fanData.Pattern;
            float _BasicValue = fanData.BaseValue;
            float _IncBaseValue = fanData.IncreaseValue;
            int aBaseCost = fanData.BaseCost;
            float aIncreaseCost = fanData.IncreaseCost;

            //스킬 컨텐츠 생성
            CommonWalkerAbility TmpAbility = new CommonWalkerAbility(aName, false, _MaxLevel, _Pattern, _BasicValue, _IncBaseValue, aBaseCost, (long)aIncreaseCost);
            WalkerAbilityList.Add(TmpAbility);

            //다음 스킬은 그 다음 레터로 가도록
            SecondAlpha++;
            if (SecondAlpha > 90)
            {
                FirstAlpha++;
                SecondAlpha = 65;
            }
        }
    }

    public void openNewFanAbility(string Input)
    {
        if (OpendAbilityEA % 7 == 0)
        {
            createContent();
        }
        OpendWalkerType.Add(Input);
        OpendAbilityEA++;
    }

    public float getTypeOfWalkerAbility(int Input)
    {
        List<CommonWalkerAbility> Tmp = WalkerAbilityList.FindAll(x => x.aAbilityPattern == Input);

        //스킬 리스트 돌고
        //패턴이 Input에 해당하는 스킬들의 Stat더해줌
        float val = 0;
        if (Tmp.Count != 0)
        {
            for(int i = 0; i <Tmp.Count; i++)
            {
                if (Tmp[i].iIsAbilityEnable)
                {
                    val += Tmp[i].aAbilityStat;
                }
            }
        }

        if(val == 0)
        {
            return 0;
        }
        else
        {
            return val;
        }
    }

    public bool getIsEnableWalkerPattern(int Input)
    {
        List<CommonWalkerAbility> Tmp = WalkerAbilityList.FindAll(x => x.aAbilityPattern == Input);

        for (int i = 0; i < Tmp.Count; i++)
        {
            if (Tmp[i].iIsAbilityEnable)
            {
                return true;
            }
        }
        return false;
    }

    public List<string> oOpendWalkerType {
        get
        {
            return OpendWalkerType;
        }

        set
        {
            OpendWalkerType = value;
        }
    }
}
