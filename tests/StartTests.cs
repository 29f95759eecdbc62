/*
 * Checks a fresh start: day 1 with no gold and 5 jewels, unknown commands answered by name, and
 * day-one walkers of kind AA moving left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void ANewGameStartsFromTheIntroAndDayOnesWalkersCrossTheStreet()
    {
        Do("wait 3");
        Assert.NotNull(Host.Find("StageManager"));
        Assert.Equal(1, InsCommon.Ins.aCurrentStageNum);
        Assert.Equal(0, InsCommon.Ins.gGold);
        Assert.Equal(5, InsCommon.Ins.jJewel);
        Assert.Equal("unknown command: tap a 1", Host.Do("tap a 1"));
        Assert.Equal("unknown command: wait x", Host.Do("wait x"));

        NewGame();
        // Positions are taken before the wait; pooled walkers disabled meanwhile are skipped in
        // the movement check.
        var before = Host.Walkers().ToDictionary(w => w, w => w.transform.position.x);
        Do("wait 1");
        Assert.NotEmpty(before);
        Assert.All(before, w => Assert.Equal("AA(Clone)", w.Key.name));
        Assert.All(before.Where(w => w.Key.activeSelf), w => Assert.True(w.Key.transform.position.x < w.Value));
    }
}
