using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CommonTests
{
    [Fact]
    public void BigNumbersShowWithALetterPerThousand()
    {
        InsCommon common = new InsCommon();
        Assert.Equal("999", common.changeBigNumToChar(999));
        // 1234 is 1.234 thousands, shown as 1.23A; 1234567 is 1.23B, a letter per factor of 1000.
        Assert.Equal("1.23A", common.changeBigNumToChar(1234));
        Assert.Equal("12.34A", common.changeBigNumToChar(12345));
        Assert.Equal("1.23B", common.changeBigNumToChar(1234567));
    }
}
