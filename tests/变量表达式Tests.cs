/*
 * Checks that 变量表达式.加 returns 5 when given 2 and 3.
 */
using Xunit;

public class 变量表达式Tests
{
    [Fact]
    public void 加_通过包计算和()
    {
        Assert.Equal(5, 变量表达式.加(2, 3));
    }
}
