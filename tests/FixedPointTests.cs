/*
 * Fixed-point tests check that fint mixes with int, float and double in arithmetic and
 * comparisons. They also check that it converts at the top of int's range and from milliseconds,
 * and that FVector2 and IntVector2 operators work per component.
 */
using DeterministicSimulation;
using Xunit;

public class FixedPointTests
{
    [Fact]
    public void ArithmeticMixesFintIntAndFloat()
    {
        fint a = 3;
        fint b = 0.5f;
        Assert.Equal(3.5f, (a + b).ToFloat());
        Assert.Equal(1.5f, (a * b).ToFloat());
        Assert.Equal(6f, (a / b).ToFloat());
        Assert.Equal(-2.5f, (b - a).ToFloat());
        // Dividing by an int keeps the fraction: 3 / 4 gives 0.75.
        Assert.Equal(0.75f, (a / 4).ToFloat());
        Assert.Equal(fint.One, fint.half + fint.half);
        // Max takes a double here; 3 - 0.5 = 2.5 is compared to three decimals.
        Assert.Equal(2.5, fint.Max(a - b, 0.5).ToFloat(), 3);
    }

    [Fact]
    public void ComparesAcrossIntAndFloat()
    {
        fint a = 2;
        Assert.True(a > 1);
        Assert.True(a <= 2.0f);
        Assert.True(a == 2);
        Assert.True(a != 2.5f);
        Assert.True(fint.half < fint.One);
    }

    [Fact]
    public void IntMaxValueConvertsWithoutOverflow()
    {
        // int.MaxValue converts to fint and back unchanged, and adding 1 still gives a larger
        // value.
        fint big = int.MaxValue;
        Assert.True(big > 0);
        Assert.Equal(int.MaxValue, big.ToInt());
        Assert.True(big + 1 > big);
    }

    [Fact]
    public void FromMillisecondsGivesSeconds()
    {
        Assert.Equal(0.25f, fint.FromMilliseconds(250).ToFloat());
        Assert.Equal(fint.One, fint.FromMilliseconds(1000));
        // FInt.one equals fint.One after a multiply and divide by 4 leave it unchanged.
        Assert.Equal(fint.One * 4 / 4, FInt.one);
    }

    [Fact]
    public void VectorOperators()
    {
        FVector2 a = new FVector2(3, 4);
        FVector2 b = new FVector2(1, 1);
        Assert.Equal(new FVector2(4, 5), a + b);
        Assert.Equal(new FVector2(2, 3), a - b);
        Assert.Equal(new FVector2(6, 8), a * (fint)2);
        Assert.Equal(new FVector2(1.5f, 2), a / 2f);
        // 3² + 4² = 25, taken without a square root.
        Assert.Equal((fint)25, a.sqrMagnitude);
        Assert.True(a != b);
        Assert.Equal(FVector2.zero, a - a);
        Assert.Equal(new IntVector2(1, 2), new IntVector2(1, 2));
    }
}
