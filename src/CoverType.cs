/// <summary>
/// Cover kinds; the enum declares no named values.
/// </summary>
public enum CoverType
{
}
