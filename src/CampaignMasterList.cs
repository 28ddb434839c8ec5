/// <summary>
/// Master list of CampaignEntry rows, loaded by DataCache.Load.
/// </summary>
public class CampaignMasterList : MasterList<CampaignMasterList, CampaignEntry>
{
}
