/// <summary>
/// Master-list record that pairs a hero name with its HeroNameType.
/// </summary>
public class HeroNameEntry : MasterListEntry
{
	public string Name;
	public HeroNameType NameType;
}
