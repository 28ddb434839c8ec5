/// <summary>
/// Map music choices with explicit values; None is 0 and so is the default value.
/// </summary>
public enum MapMusic
{
	None = 0,
	GoodMusic = 1,
	EvilMusic = 2,
	NeutralMusic = 3,
}
