/*
 * A serializable record for one upgradable item: name, pattern, current and maximum level, stat
 * value, upgrade rate, upgrade cost and cost increment, plus an enabled flag. Both filled
 * constructors start items at level 0 and disabled, and only the longer one sets pattern and
 * maximum level. UpdateFromSpreadSheet refreshes the fixed definition values from table data while
 * leaving player progress alone. The properties pass values straight through with no checks.
 */
using UnityEngine;

[System.Serializable]
public class CommonItem
{
    //아이템
    //이름, 패턴, 수치(추천, 아이템, 회복, 휘발), 강화단계, 최대 강화단계, 강화비용, 강화비증가.

    string ItemName;
    bool IsItemEnable;
    int Pattern;

    /// <summary>
    /// Items start at level 0, while the skill records in the rest of the document start at 1.
    /// </summary>
    int ItemLV;
    int MaxLV;

    float ItemStat;

    float UpgradeRateOfItem;

    /// <summary>
    /// A long, so upgrade cost can grow past the int range.
    /// </summary>
    long CostForUpgrade;
    float AdditionalRateOfCost;


    public CommonItem()
    {
    }

    /// <summary>
    /// Pattern and MaxLV are not set, so both stay 0.
    /// </summary>
    public CommonItem(string iItemName, float iItemStat, float uUpgradeRateOfItem, long cCostForUpgrade, float aAdditionalRateOfCost)
    {
        this.ItemLV = 0;
        this.IsItemEnable = false;
        this.ItemName = iItemName;
        this.ItemStat = iItemStat;
        this.UpgradeRateOfItem = uUpgradeRateOfItem;
        this.CostForUpgrade = cCostForUpgrade;
        this.AdditionalRateOfCost = aAdditionalRateOfCost;
    }

    public CommonItem(string iItemName, int pPattern, int mMaxLV, float iItemStat, float uUpgradeRateOfItem, long cCostForUpgrade, float aAdditionalRateOfCost)
    {
        this.ItemLV = 0;
        this.IsItemEnable = false;
        this.Pattern = pPattern;
        this.MaxLV = mMaxLV;
        this.ItemName = iItemName;
        this.ItemStat = iItemStat;
        this.UpgradeRateOfItem = uUpgradeRateOfItem;
        this.CostForUpgrade = cCostForUpgrade;
        this.AdditionalRateOfCost = aAdditionalRateOfCost;
    }
    /// <summary>
    /// Overwrites only the definition values; level, enabled flag, stat, current upgrade cost and
    /// pattern keep their values, so a data refresh does not reset what a player has bought.
    /// </summary>
    public void UpdateFromSpreadSheet(int bMaxLV, string bItemName, float bUpgradeRate, float bAdditionalCost)
    {
     
        MaxLV = bMaxLV;
        ItemName = bItemName;
        UpgradeRateOfItem = bUpgradeRate;
        AdditionalRateOfCost = bAdditionalCost;
    }



    public string iItemName
    {
        get
        {
            return ItemName;
        }

        set
        {
            ItemName = value;
        }
    }
    
    public bool iIsItemEnable
    {
        get
        {
            return IsItemEnable;
        }

        set
        {
            IsItemEnable = value;
        }
    }

    public int iItemLV
    {
        get
        {
            return ItemLV;
        }

        set
        {
            ItemLV = value;
        }
    }


    public int iItemMaxLV
    {
        get
        {
            return MaxLV;
        }

        set
        {
            MaxLV = value;
        }
    }

    public int iItemPattern
    {
        get
        {
            return Pattern;
        }

        set
        {
            Pattern = value;
        }
    }
    public float iItemStat
    {
        get
        {
            return ItemStat;
        }

        set
        {
            ItemStat = value;
        }
    }

    public float uUpgradeRateOfItem
    {
        get
        {
            return UpgradeRateOfItem;
        }

        set
        {
            UpgradeRateOfItem = value;
        }
    }

    /// <summary>
    /// Returns the long cost as is; no increment is applied on read.
    /// </summary>
    public long cCostForUpgrade
    {
        get
        {
            return CostForUpgrade;
        }

        set
        {
            CostForUpgrade = value;
        }
    }
    public float aAdditionalRateOfCost
    {
        get
        {
            return AdditionalRateOfCost;
        }

        set
        {
            AdditionalRateOfCost = value;
        }
    }
}
