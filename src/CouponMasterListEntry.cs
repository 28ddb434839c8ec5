/// <summary>
/// Entry type of MasterListCoupons, as DataCache loads it; it has no members of its own.
/// </summary>
public class CouponMasterListEntry : MasterListEntry
{
}
