/// <summary>
/// Fixes MasterList's type arguments to this class and ProjectileEntry.
/// </summary>
public class ProjectileMasterList : MasterList<ProjectileMasterList, ProjectileEntry>
{
}
