using System;
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

public class DataTests : GameTest
{
    /// <summary>
    /// This field is named File, so the System.IO class is written out in full.
    /// </summary>
    static readonly JObject File = JObject.Parse(System.IO.File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "gde_data.json")));

    [Fact]
    public void ANewGameBuildsItsItemsAndMembersFromTheData()
    {
        Do("wait 2");
        // Item14 is left out, so list index i holds the record for items[i], not i + 1.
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
        // Member records are numbered from 1, so list index 0 holds Member1Skill.
        for (int i = 0; i < 4; i++)
        {
            JToken record = File["Member" + (i + 1) + "Skill"];
            CommonMemberSkill member = InsMemberSkill.MemberSkill.aGetSkillList[i];
            Assert.Equal((string)record["SkillName"], member.aName);
            Assert.Equal((int)record["MaxLV"], member.aMaxLV);
            Assert.Equal((long)record["Cost"], member.aCostForUpgrade);
        }
    }
}
