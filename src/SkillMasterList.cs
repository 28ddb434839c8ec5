/// <summary>
/// Fixes MasterList's type arguments to this class and SkillEntry.
/// </summary>
public class SkillMasterList : MasterList<SkillMasterList, SkillEntry>
{
}
