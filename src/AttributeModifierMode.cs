/// <summary>
/// Whether an attribute modifier's value is an absolute amount or a percent.
/// </summary>
public enum AttributeModifierMode
{
    Absolute,
    Percent
}
