/// <summary>
/// States of the result screen, numbered 0 (Intro) to 11 (HeroUnlocked) in declaration order.
/// </summary>
public enum ResultScreenState
{
	Intro,
	BattlePoints,
	Gold,
	Gems,
	Prize,
	ShowHeroes,
	UnlockedPrize,
	PreMenu,
	Epilogue,
	HonorPoints,
	Menu,
	HeroUnlocked
}
