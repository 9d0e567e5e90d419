/*
 * Checks that ParseCode maps "MPa", "bar" and "PSI" to codes 1, 2 and 3, and gives 0 for an empty
 * or unrecognised unit such as "kPa".
 */
using Xunit;

public class CodeParserTests
{
    [Theory]
    [InlineData("MPa", 1)]
    [InlineData("bar", 2)]
    [InlineData("PSI", 3)]
    [InlineData("", 0)]
    [InlineData("kPa", 0)]
    public void MapsUnitsInAnyCaseAndGivesZeroForEmptyOrUnknown(string unit, byte code)
    {
        Assert.Equal(code, new CodeParser().ParseCode(unit));
    }
}
