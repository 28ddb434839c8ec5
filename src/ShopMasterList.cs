/// <summary>
/// Holds ShopEntry items by Id; ShopPopup shows those enabled and of one Type.
/// </summary>
public class ShopMasterList : MasterList<ShopMasterList, ShopEntry>
{
}
