/// <summary>
/// Master list of AchievementEntry rows, read by DataCache.Load from Data/AchievementMasterList.
/// </summary>
public class AchievementMasterList : MasterList<AchievementMasterList, AchievementEntry>
{
}
