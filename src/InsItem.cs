/*
 * Builds the shop's item catalogue and handles buying and levelling items with GP. The constructor
 * fills three parallel lists of 16 names, icon paths and descriptions, then reads each item's
 * numbers from DataManager.InsDataManager, so that data source must be ready first; it also points
 * the static ItemIns at the new instance. afterLoad re-applies the spreadsheet's names and limits
 * to an existing list in the same key order. Pattern sums and flags feed gameplay, and the name,
 * icon and description lookups use an item's pattern as an index into the parallel lists.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InsItem : CommonItem //CommonItem 아이템 하나의 템플릿!
{

    private string SKillName1;
    private string SKillName2;
    private string SKillName3;
    private string SKillName4;
    private string SKillName5;
    private string SKillName6;
    private string SKillName7;
    private string SKillName8;
    private string SKillName9;
    private string SKillName10;
    private string SKillName11;
    private string SKillName12;
    private string SKillName13;
    private string SKillName15;
    private string SKillName16;
    private string SkillName17;

    /// <summary>
    /// Null until the first InsItem is constructed; each construction replaces it.
    /// </summary>
    public static InsItem ItemIns = null;

    /// <summary>
    /// Holds one CommonItem per data key, in the order setItem reads the keys.
    /// </summary>
    private List<CommonItem> ItemList = new List<CommonItem>();
    private List<string> ItemNameList = new List<string>();
    private List<string> ItemIconPathList = new List<string>();
    private List<string> ItemDescriptionList = new List<string>();

    public InsItem()
    {
        ItemIns = this;
        Debug.Log("InsItem");
        setItemNameList();
        setItemIconPath();
        setItemDescription();
        setItem();
    }


    public void setItem()
    {
        // Keys run from Item1 to Item17 with Item14 skipped. At i == 14 the counter jumps to 15,
        // which gives 16 items, the same count as the name, icon and description lists.
        for (int i = 1; i < 18; i++)
        {
            if (i == 14)
            {
                i = i + 1;
            }
            string ItemStr = "Item" + i;
            // Each field fetches the record again by the same key. The values are combined into a
            // fresh CommonItem appended to ItemList, so calling setItem a second time appends a
            // second set of 16.
            string Na = DataManager.InsDataManager.setgetItemData(ItemStr).ItemName;
            int pattern = DataManager.InsDataManager.setgetItemData(ItemStr).Pattern;
            int maxLevel = DataManager.InsDataManager.setgetItemData(ItemStr).ItemMaxLV;
            float stat = DataManager.InsDataManager.setgetItemData(ItemStr).ItemStat;
            float additionalStat = DataManager.InsDataManager.setgetItemData(ItemStr).ItemAdditionalStat;
            long cost = DataManager.InsDataManager.setgetItemData(ItemStr).ItemCost;
            float additionalCost = DataManager.InsDataManager.setgetItemData(ItemStr).ItemAdditionalCost;

            CommonItem ItemTemp = new CommonItem(Na, pattern, maxLevel, stat, additionalStat, cost, additionalCost);
            ItemList.Add(ItemTemp);
        }
    }

    public void upgradeItem(CommonItem Item)
    {
        // Cost is captured before any change so the GP check and the deduction use the same
        // amount.
        long Cost = Item.cCostForUpgrade;
        // Items at or past their maximum level are left untouched and no GP is spent.
        if (Item.iItemLV >= Item.iItemMaxLV)
        {
            return;
        }
        if (InsCommon.Ins.checkGP(-Cost))
        {
            InsCommon.Ins.changeGP(-Cost);
            // Level 0 means not yet bought. The first purchase only enables the item and raises
            // cost and level, leaving iItemStat at its starting value; later purchases also add
            // uUpgradeRateOfItem to the stat.
            if (Item.iItemLV < 1)
            {
                Item.iIsItemEnable = true;
                // Cost grows by a fraction of itself, truncated toward zero by the long cast. Cost
                // 100 at rate 0.5 becomes 150, while cost 15 at rate 0.1 adds 1.5, cut to 1,
                // giving 16.
                Item.cCostForUpgrade = Item.cCostForUpgrade + (long)(Item.cCostForUpgrade * Item.aAdditionalRateOfCost);
                Item.iItemLV = Item.iItemLV + 1;
                
            }
            else
            {
                Item.iItemStat = Item.iItemStat + Item.uUpgradeRateOfItem;
                Item.cCostForUpgrade = Item.cCostForUpgrade + (long)(Item.cCostForUpgrade * Item.aAdditionalRateOfCost);
                Item.iItemLV = Item.iItemLV + 1;
            }
        }
    }


    /// <summary>
    /// Matches ItemList positions to data keys in the same order setItem uses (Item1 to Item17
    /// without Item14), so the list must keep that order. The loop stops on the list's length
    /// rather than on the key, and only name, maximum level, extra stat and extra cost are passed
    /// to UpdateFromSpreadSheet.
    /// </summary>
    public void afterLoad()
    {
        int itemlistindex = 0;
        for (int i = 1; itemlistindex < ItemList.Count; i++)
        {
            if (i == 14)
            {
                i = i + 1;
            }
            string ItemStr = "Item" + i;
            string Na = DataManager.InsDataManager.setgetItemData(ItemStr).ItemName;
            int maxLevel = DataManager.InsDataManager.setgetItemData(ItemStr).ItemMaxLV;
            float additionalStat = DataManager.InsDataManager.setgetItemData(ItemStr).ItemAdditionalStat;
            float additionalCost = DataManager.InsDataManager.setgetItemData(ItemStr).ItemAdditionalCost;
            ItemList[itemlistindex].UpdateFromSpreadSheet(maxLevel, Na, additionalStat, additionalCost);

            itemlistindex++;
        }
    }

    /// <summary>
    /// Sums the stats of enabled items whose pattern equals Input; returns 0 when none match or
    /// none are bought.
    /// </summary>
    public float getItemStatOfPattern(int Input)
    {
        float count = 0;
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i].iItemPattern == Input && ItemList[i].iIsItemEnable)
            {
                count = count + ItemList[i].iItemStat;
            }
        }
        return count;
    }

    /// <summary>
    /// True if any enabled item has the given pattern; the loop keeps scanning after a match, which
    /// does not change the result.
    /// </summary>
    public bool getItemPatternEnable(int Input)
    {
        bool count = false;
        for(int i = 0; i<ItemList.Count; i++)
        {
            if (ItemList[i].iItemPattern == Input && ItemList[i].iIsItemEnable)
            {
                count = true;
            }
        }
        return count;
    }

    /// <summary>
    /// Sixteen names. Position k pairs with icon path k and description k, and getItemName reads
    /// them by an item's pattern, so patterns must fall in 0 to 15 or the List indexer throws.
    /// </summary>
    public void setItemNameList()
    {
        SKillName1 ="구멍난 양말";
        SKillName2 = "수제 이쑤시개";
        SKillName3 = "과자 선물세트";
        SKillName4 = "레이스 와이셔츠";
        SKillName5 = "안벗겨지는 코트";
        SKillName6 = "전자 레인지";
        SKillName7 = "명품 서핑보드";
        SKillName8 = "대나무 목탁";
        SKillName9 = "큰그림 미술세트";
        SKillName10 = "위치 추적 철가방";
        SKillName11 = "레저용 거북이";
        SKillName12 = "마법 양탄자";
        SKillName13 = "인공지능 책상";
        SKillName15 = "차가운 냉장고";
        SKillName16 = "사표 양식서";
        SkillName17 = "OB은행 수표";
        ItemNameList.Add(SKillName1);
        ItemNameList.Add(SKillName2);
        ItemNameList.Add(SKillName3);
        ItemNameList.Add(SKillName4);
        ItemNameList.Add(SKillName5);
        ItemNameList.Add(SKillName6);
        ItemNameList.Add(SKillName7);
        ItemNameList.Add(SKillName8);
        ItemNameList.Add(SKillName9);
        ItemNameList.Add(SKillName10);
        ItemNameList.Add(SKillName11);
        ItemNameList.Add(SKillName12); 
        ItemNameList.Add(SKillName13);
        ItemNameList.Add(SKillName15);
        ItemNameList.Add(SKillName16);
        ItemNameList.Add(SkillName17);
    }

    public string getItemName(CommonItem Input)
    {
        return ItemNameList[Input.iItemPattern];
    }

    public void setItemIconPath()
    {
        ItemIconPathList.Add("5.Image/Item/0");
        ItemIconPathList.Add("5.Image/Item/1");
        ItemIconPathList.Add("5.Image/Item/2");
        ItemIconPathList.Add("5.Image/Item/3");
        ItemIconPathList.Add("5.Image/Item/4");
        ItemIconPathList.Add("5.Image/Item/5");
        ItemIconPathList.Add("5.Image/Item/6");
        ItemIconPathList.Add("5.Image/Item/7");
        ItemIconPathList.Add("5.Image/Item/8");
        ItemIconPathList.Add("5.Image/Item/9");
        ItemIconPathList.Add("5.Image/Item/10");
        ItemIconPathList.Add("5.Image/Item/11");
        ItemIconPathList.Add("5.Image/Item/12");
        ItemIconPathList.Add("5.Image/Item/14");
        ItemIconPathList.Add("5.Image/Item/15");
        ItemIconPathList.Add("5.Image/Item/16");
    }

    public string getItemIconPath(CommonItem Input)
    {
        return ItemIconPathList[Input.iItemPattern];
    }

    public void setItemDescription()
    {
        ItemDescriptionList.Add("크리티컬 행사력 증가 기본 (기본확률 10%)");
        ItemDescriptionList.Add("10% 확률로 보상 획득량 증가");
        ItemDescriptionList.Add("산신령 코인 획득량 증가");
        ItemDescriptionList.Add("따봉 획득량 증가");
        ItemDescriptionList.Add("노따봉 획득량 감소");
        ItemDescriptionList.Add("한도윤 스킬범위 증가");
        ItemDescriptionList.Add("윤재희 스킬속도 감소");
        ItemDescriptionList.Add("서민규 스킬범위 증가");
        ItemDescriptionList.Add("정하람 스킬시간 증가");
        ItemDescriptionList.Add("스킬 쿨타임 감소 ");
        ItemDescriptionList.Add("기본 행사력 증가");
        ItemDescriptionList.Add("기본 보상 획득 증가");
        ItemDescriptionList.Add("메달 획득량 증가");
        ItemDescriptionList.Add("클리어 요구 따봉수 감소");
        ItemDescriptionList.Add("보스전 행사력 증가");
        ItemDescriptionList.Add("크리티컬 행사 확률 증가 (10% +a)");

    }

    public string getItemDescription(CommonItem Input)
    {
        return ItemDescriptionList[Input.iItemPattern];
    }

    /// <summary>
    /// Returns the live list, not a copy, so changes made by a caller alter this catalogue.
    /// </summary>
    public List<CommonItem> iItemList
    {
        get { return ItemList; }
    }

    public List<string> iItemImagePath
    {
        get { return ItemIconPathList; }
    }

    public List<string> iItemNameList
    {
        get { return ItemNameList; }
    }

    public List<string> iItemDescription
    {
        get { return ItemDescriptionList; }
    }

    public bool getIsItemEnable(CommonItem Input)//아이템 구입 여부 반환
    {
        return Input.iIsItemEnable;
    }

    public int getItemLV(CommonItem Input)//아이템 레벨 반환
    {
        return Input.iItemLV;
    }
    
    public int getItemMaxLV(CommonItem Input)//아이템 레벨 멕스값 반환.
    {
        return Input.iItemMaxLV;
    }

    public float getItemStat(CommonItem Input)//아이템 부가능력치 반환
    {
        return Input.iItemStat;
    }

    public float getItemStatUpgradeRate(CommonItem Input)// 부가능력 증가에 대한 증가 비율
    {
        return Input.uUpgradeRateOfItem;
    }

    public long getItemCost(CommonItem Input)// 비용 반환
    {
        return Input.cCostForUpgrade;
    }

    public float getItemCostUpgradeRate(CommonItem Input)// 비용증가에 대한 증가 비율
    {
        return Input.aAdditionalRateOfCost;
    }


    /// <summary>
    /// These index-based accessors address ItemList positions, unlike the CommonItem overloads
    /// above, which act on whatever item is passed.
    /// </summary>
    public int getItemLevel(int ListIndex)
    {
        return ItemList[ListIndex].iItemLV;
    }

    /// <summary>
    /// Always adds one level, without cost, cap or enabling.
    /// </summary>
    public void setItemLevel(int ListIndex)
    {
        this.ItemList[ListIndex].iItemLV = this.ItemList[ListIndex].iItemLV + 1;
    }

    public float getItemStat(int ListIndex)
    {
        return ItemList[ListIndex].iItemStat;
    }

    public void setItemStat(int ListIndex, float Input)
    {
        this.ItemList[ListIndex].iItemStat = Input;
    }

    public float getUpgradeRateOfItem(int ListIndex)
    {
        return ItemList[ListIndex].uUpgradeRateOfItem;
    }

    public long getCostForUpgradeItem(int ListIndex)
    {
        return ItemList[ListIndex].cCostForUpgrade;
    }

    public float getAdditionalRateOfCost(int ListIndex)
    {
        return ItemList[ListIndex].aAdditionalRateOfCost;
    }

    public bool getIsItemEnable(int ListIndex)
    {
        return ItemList[ListIndex].iIsItemEnable;
    }

    public void setIsItemEnable(int ListIndex, bool Input)
    {
        this.ItemList[ListIndex].iIsItemEnable = Input;
    }

}
