/*
 * Builds and keeps the list of auto-income entries and turns walker events into unlocked rows.
 * Entries are named by a two-letter code counting up from AB, their data is read under "Money"
 * plus the code, and they are created in batches of five, each batch in a new page box on
 * AutoGetMoneyManager. The entry list and the code list each gain one item per created entry, and
 * loadSavaData relies on that pairing. Rows are created in list order, so list indexes are used as
 * row indexes. upgradeSkill applies the upgrades that the row buttons request.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using System;

[System.Serializable]
public class InsAutoGetMoney : CommonAutoGetMoney
{

    public static InsAutoGetMoney AutoGetMoneyIns;

    private List<CommonAutoGetMoney> AutoGetMList = new List<CommonAutoGetMoney>();
    private int CreateSkillEAAtOnce = 5;

    private int FirstAlpha;
    private int SecondAlpha;

    private int OpendWalkerEA;

    private List<string> OpenedContentNameList = new List<string>();
    public InsAutoGetMoney()
    {
        AutoGetMoneyIns = this;
        // The code starts at A and B, so the first data key read is MoneyAB.
        FirstAlpha = (int)'A';
        SecondAlpha = (int)'B';

    }

    public void AfterLoad()
    {
        loadSavaData();
    }


    public void openNewMoneySkill(string Input)//Walker 가 새로 생성될때마다 마다 호출됨 
    {

        // A new batch is made when the walker count is a multiple of five, including zero. The
        // first call creates AB to AF, and the sixth call creates the next five codes.
        if (OpendWalkerEA % CreateSkillEAAtOnce == 0)//5개가 새로 생성될때마다 새로운 ContentBox 를 Create 시켜줌
        {
            createSkillContent();
        }

        // Only names other than AA that sort before DM are looked up; the row at the same list
        // index is then unlocked.
        if (Input != "AA" && Input.CompareTo("DM") < 0)
        {
            if (AutoGetMoneyIns.aAutoGetMList.FindIndex(x => x.aName == Input) >= 0 )
            { 
                int temp = AutoGetMoneyIns.aAutoGetMList.FindIndex(x => x.aName == Input);
                if (temp < AutoGetMList.Count)
                {
                    AutoGetMList[temp].aIsOpened = true;
                    int i = temp;

                    AutoGetMoneyManager.insAutoGetMoneyManager.enableContent(i);
                    AutoGetMoneyManager.insAutoGetMoneyManager.checkAllContent();
                }
            }
        }

        OpendWalkerEA++;
    }

    public void createSkillContent()//5개씩 만드는 function
    {
        AutoGetMoneyManager.insAutoGetMoneyManager.createContentbox();//Skill 들을 Content 를 생성함

        for (int i = 0; i < CreateSkillEAAtOnce; i++)
        {
            // Creation stops once the code reaches D and M (character codes 68 and 77), even in
            // the middle of a batch whose page box is already made.
            if (this.FirstAlpha >= 68 && this.SecondAlpha >= 77)
            {
                return;
            }

            char Producdtname1 = System.Convert.ToChar(this.FirstAlpha);
            char Producdtname2 = System.Convert.ToChar(this.SecondAlpha);

            string ProductName = Producdtname1.ToString() + Producdtname2.ToString();

            string Iname = "Money" + Producdtname1 +Producdtname2 ;
            DataManager.InsDataManager.setAutoMoneyData(Iname);

            // Codes with no data are skipped but still advance, so a batch can hold fewer than
            // five entries.
            if ( DataManager.InsDataManager.getAutoMoneyData() != null)
            {
                GDEAutoMoneyData Idt = DataManager.InsDataManager.getAutoMoneyData();

                string Iw_name = Idt.Name;
                long Iw_baseReward = Idt.BaseCost;
                long Iw_IncreaseReward = Idt.IncreaseReward;
                float Iw_TakeTimeRate = Idt.TakenTime;
                long Iw_UpgradeCost = Idt.BaseCost;
                float Iw_IncreaseCost = Idt.IncreaseCost;
                int Iw_MaxLV = Idt.MaxLV;
                int Iw_UnlockNum = Idt.UnLockStageNum;

                CommonAutoGetMoney tmp = new CommonAutoGetMoney(Iw_name, Iw_baseReward, Iw_IncreaseReward, Iw_TakeTimeRate, Iw_UpgradeCost, Iw_IncreaseCost, 1, Iw_MaxLV, Iw_UnlockNum);
                OpenedContentNameList.Add(ProductName);
                AutoGetMList.Add(tmp);
                AutoGetMoneyManager.insAutoGetMoneyManager.createGetMContent(tmp);
            }

            // The second letter runs up to Z; then the first letter advances and the second resets
            // to A, so BA comes after AZ.
            SecondAlpha++;
            if (this.SecondAlpha > (int)'Z')
            {
                this.FirstAlpha++;
                this.SecondAlpha = (int)'A';
            }




        }


    }



    public void loadSavaData()
    {


        for (int i = 0; i < AutoGetMList.Count; i++)
        {
            // Codes are read by the same index as entries, so both lists must keep the same length
            // and order.
            string Iname = "Money" + OpenedContentNameList[i];

            DataManager.InsDataManager.setAutoMoneyData(Iname);
            GDEAutoMoneyData Idt = DataManager.InsDataManager.getAutoMoneyData();
            long Iw_IncreaseReward = Idt.IncreaseReward;

            float Iw_IncreaseCost = Idt.IncreaseCost;
            int Iw_MaxLV = Idt.MaxLV;

            
            // Only the increase amount, cost rate and max level are read from the data here and
            // passed to the entry.
            AutoGetMList[i].UpdateFromSpreadSheet(Iw_IncreaseReward, Iw_IncreaseCost, Iw_MaxLV);

        }

        Debug.Log("AutoGetMList Lenth::" + AutoGetMList.Count);

        //여기까지가 데이터 업데이트
        for (int i = 0; i < AutoGetMList.Count; i++)
        {
            // Rows are rebuilt with a new page box before every fifth entry, matching the batches
            // createSkillContent made.
            if ( i % CreateSkillEAAtOnce == 0) //5개가 될때 마다
                AutoGetMoneyManager.insAutoGetMoneyManager.createContentbox();
            
            AutoGetMoneyManager.insAutoGetMoneyManager.createGetMContent(AutoGetMList[i]);

        }


        // The loop starts at index 1, so the first item of IsNewWalker never unlocks a row here; a
        // matching entry's list index is used as its row index.
        for  ( int i=1; i< InsCommon.Ins.IsNewWalker.Count; i++ )
        {
            CommonAutoGetMoney tmp = AutoGetMoneyIns.aAutoGetMList.Find(x => x.aName == InsCommon.Ins.IsNewWalker[i]);
            if( tmp != null )
            {
                int ActiveIndex = AutoGetMoneyIns.aAutoGetMList.IndexOf(tmp);
                AutoGetMoneyManager.insAutoGetMoneyManager.enableContent( ActiveIndex);
                AutoGetMoneyManager.insAutoGetMoneyManager.checkAllContent();
            }
        }

    }
    public void upgradeSkill(CommonAutoGetMoney Input)
    {
        int tmp = AutoGetMList.FindIndex(x => x.aName == Input.aName);

        // Upgrades only when the level is below the maximum and the money check on the negated
        // cost passes; otherwise a log line is written.
        if (Input.aLV < Input.aMaxLV && InsCommon.Ins.checkMoney(-Input.aBaseCost))//최대 레밸이 아니고, 돈이 충분하면
        {
            InsCommon.Ins.changeMoney(-Input.aBaseCost);
            Input.aLV++;
            // Each level adds a fixed amount to the reward.
            Input.aBaseReward = Input.aBaseReward + Input.aRewardIncreaseAmount;
            // The cost grows by its rate and the increase is truncated; for example, a cost of 100
            // with a rate of 0.15 becomes 100 + 15 = 115.
            Input.aBaseCost = Input.aBaseCost + (long)((Input.aBaseCost) * Input.aCostIncreaseAmount);
            AutoGetMList[tmp] = Input;
        }
        else
        {
            Debug.Log("AutoMoneyUpgradeError" + Input.aName);
        }
    }

    public List<CommonAutoGetMoney> aAutoGetMList
    {
        get { return AutoGetMList; }
    }

    /// <summary>
    /// Changing this batch size affects both when new batches are created and how loadSavaData
    /// splits rows into boxes.
    /// </summary>
    public int aCreateContentAtOnce
    {
        get { return CreateSkillEAAtOnce; }
        set { this.CreateSkillEAAtOnce = value; }
    }
    
    public int aOpenWalkerEA
    {
        get { return OpendWalkerEA; }
        set { OpendWalkerEA = value; }
    }

    public List<string> aOpenedContentNameList
    {
        get { return OpenedContentNameList; }
    }
}
