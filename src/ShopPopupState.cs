/// <summary>
/// Shop popup states: SelectCategory is 0, and each category sits at a multiple of 100 from 100 to
/// 600.
/// </summary>
public enum ShopPopupState
{
	SelectCategory,
	CategoryGems = 100,
	CategoryDeals = 200,
	CategoryXpSages = 300,
	CategoryGears = 400,
	CategoryBoosts = 500,
	CategoryHeroes = 600
}
