/// <summary>
/// Fixes MasterList's type arguments to this class and HeroUpgradeMasterListEntry.
/// </summary>
public class MasterListHeroUpgrades : MasterList<MasterListHeroUpgrades, HeroUpgradeMasterListEntry>
{
}
