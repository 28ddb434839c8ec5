/*
 * Shop item record with text, type, gold and gem costs, an IAP flag, a prize id and level and
 * quality bounds. The copy constructor copies every field this class declares plus the inherited
 * Id, and it can write the private-set properties because it runs inside the class.
 */
using System;
using System.Collections;

/// <summary>
/// Amount, the costs and PrizeId are read-only outside the entry, which fills them.
/// </summary>
[Serializable]
public class ShopEntry : MasterListEntry
{
	public string Name;
	public string Description;
	public bool Enabled;
	public ShopEntryType Type;
	public int Amount { get; private set; }
	public string Icon;
	public string IconGroup;
	public int CostGold { get; private set; }
	public int CostGems { get; private set; }
	public bool IsIAP;
	public string PrizeId { get; private set; }
	public int MinLevel;
	public int MaxLevel;
	public int MinQuality;
	public int MaxQuality;
	public bool SaleOnly;

	/// <summary>
	/// Required because declaring the copy constructor removes the implicit parameterless one.
	/// </summary>
	public ShopEntry()
	{
	}

	/// <summary>
	/// Passing null throws NullReferenceException. The copy is field by field, so a field added to
	/// ShopEntry must also be added here, and subclass fields such as ShopLevel are not copied.
	/// </summary>
	public ShopEntry(ShopEntry entry)
	{
		Id = entry.Id;
		Name = entry.Name;
		Description = entry.Description;
		Enabled = entry.Enabled;
		Type = entry.Type;
		Amount = entry.Amount;
		Icon = entry.Icon;
		IconGroup = entry.IconGroup;
		CostGold = entry.CostGold;
		CostGems = entry.CostGems;
		IsIAP = entry.IsIAP;
		PrizeId = entry.PrizeId;
		MinLevel = entry.MinLevel;
		MaxLevel = entry.MaxLevel;
		MinQuality = entry.MinQuality;
		MaxQuality = entry.MaxQuality;
		SaleOnly = entry.SaleOnly;
	}

	protected static void SetShopEntryFromJson(ShopEntry entry, Hashtable ht)
	{
	}
}
