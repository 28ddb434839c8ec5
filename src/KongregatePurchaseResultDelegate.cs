/// <summary>
/// Purchase result: success flag, shop entry, and token, which is null on failure.
/// </summary>
public delegate void KongregatePurchaseResultDelegate(bool res, ShopEntry shopEntry, string token);
