public class WeaponLevelEntry : MasterListEntry
{
}
