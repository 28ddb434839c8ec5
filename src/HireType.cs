/// <summary>
/// Hire tiers bronze, silver and gold counted from zero, with None as -1.
/// </summary>
public enum HireType
{
    None = -1,
    Bronze,
    Silver,
    Gold,
}
