/// <summary>
/// Hero stat kinds, valued 0 to 5 from Armor to Dodge.
/// </summary>
public enum ViewHeroStatType
{
	Armor,
	Life,
	Damage,
	Block,
	Critical,
	Dodge
}
