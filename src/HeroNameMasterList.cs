/// <summary>
/// Fixes MasterList's type arguments to this class and HeroNameEntry.
/// </summary>
public class HeroNameMasterList : MasterList<HeroNameMasterList, HeroNameEntry>
{
}
