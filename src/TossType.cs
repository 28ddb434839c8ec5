/// <summary>
/// Toss kinds: Floor (0) or Flying (1).
/// </summary>
public enum TossType
{
	Floor,
	Flying
}
