/// <summary>
/// Hero quality tiers from zero to four; COUNT, five, is one past the last.
/// </summary>
public enum HeroQuality
{
    Quality1 = 0,
    Quality2,
    Quality3,
    Quality4,
    Quality5,
    COUNT
}
