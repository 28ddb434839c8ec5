/// <summary>
/// Hero evolution stages from zero to seven; COUNT is eight.
/// </summary>
public enum HeroEvolution
{
    Evolution1 = 0,
    Evolution2,
    Evolution3,
    Evolution4,
    Evolution5,
    Evolution6,
    Evolution7,
    Evolution8,

    COUNT
}
