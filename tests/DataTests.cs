using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class DataTests : GameTest
{
    static readonly JObject File = JObject.Parse(System.IO.File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "gde_data.json")));

    [Fact]
    public void ANewGameBuildsItsItemsAndMembersFromTheData()
    {
        Do("wait 2");
        int[] items = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 15, 16, 17 };
        Assert.Equal(items.Length, InsItem.ItemIns.iItemList.Count);
        for (int i = 0; i < items.Length; i++)
        {
            JToken record = File["Item" + items[i]];
            CommonItem item = InsItem.ItemIns.iItemList[i];
            Assert.Equal((string)record["ItemName"], item.iItemName);
            Assert.Equal((int)record["ItemMaxLV"], item.iItemMaxLV);
            Assert.Equal((long)record["ItemCost"], item.cCostForUpgrade);
            Assert.Equal((int)record["Pattern"], item.iItemPattern);
        }
        Assert.Equal(4, InsMemberSkill.MemberSkill.aGetSkillList.Count);
        for (int i = 0; i < 4; i++)
        {
            JToken record = File["Member" + (i + 1) + "Skill"];
            CommonMemberSkill member = InsMemberSkill.MemberSkill.aGetSkillList[i];
            Assert.Equal((string)record["SkillName"], member.aName);
            Assert.Equal((int)record["MaxLV"], member.aMaxLV);
            Assert.Equal((long)record["Cost"], member.aCostForUpgrade);
        }
    }

    [Fact]
    public void SpawningPicksOnlyTheDaysWalkersOrItsBoss()
    {
        Do("wait 2");
        StageManager.InsStageManager.updateStageData(13);
        string kinds = (string)File["13"]["MonsterNum"];
        var picked = Enumerable.Range(0, 300).Select(i => SpawnManager.InsSpawnManager.selectWalkerType()).Distinct().OrderBy(k => k);
        Assert.Equal(Enumerable.Range(0, kinds.Length / 2).Select(i => kinds.Substring(2 * i, 2)).OrderBy(k => k), picked);

        StageManager.InsStageManager.updateStageData(10);
        Do("click ButtonManager slipScrollView", "click ShowNewWalkerManager closeShowWalkerSet", "wait 1");
        Assert.Equal(new[] { "Boss01(Clone)" }, Host.Walkers().Select(w => w.name).Distinct());
    }

    [Fact]
    public void AWalkerTakesItsHealthRewardAndPatternFromItsRecord()
    {
        Do("wait 2");
        StageManager.InsStageManager.updateStageData(13);
        People walker = PoolingSystem.Instance.InstantiateAPS("AD").GetComponent<People>();
        walker.setWalkerType("AD");
        JToken record = File["AD"];
        Assert.Equal((long)record["HP"] + (long)File["13"]["AddPeopleMaxHealth"], walker.CurrentMaxHealth);
        Assert.Equal((int)record["Pattern"], walker.WalkerPattern);
        long gold = InsCommon.Ins.gGold;
        walker.hitWalker(walker.CurrentMaxHealth, false);
        Assert.Equal(gold + (long)record["Reward"], InsCommon.Ins.gGold);
    }

    [Fact]
    public void TheDeveloperDictionaryListsTheThreeDevelopers()
    {
        NewGame();
        Do("click ButtonManager setScrollView DeveloperDic");
        var parts = Enumerable.Range(0, 3).Select(i => Get<TMPro.TextMeshProUGUI>("ContentName#" + i).text);
        Assert.Equal(new[] { "Fennorio", "Evvetia", "Ralnerel" }.Select(k => (string)File[k]["Part"]), parts);
    }
}
