/// <summary>
/// Fixes MasterList's type arguments to this class and CouponMasterListEntry.
/// </summary>
public class MasterListCoupons : MasterList<MasterListCoupons, CouponMasterListEntry>
{
}
