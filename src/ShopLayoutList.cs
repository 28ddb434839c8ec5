using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shop entries as copies of the row template, each named by its entry and showing its name and price;
/// touching a row hands its entry back.
/// </summary>
public class ShopLayoutList : MonoBehaviour
{
	public GUI3DButton rowTemplate;

	private List<GameObject> rows = new List<GameObject>();

	public void Show(List<ShopEntry> entries, Action<ShopEntry> entryClickedCallback)
	{
		rows.ForEach(Destroy);
		rows.Clear();
		foreach (ShopEntry entry in entries)
		{
			GUI3DButton row = Instantiate(rowTemplate);
			row.gameObject.name = entry.Id;
			row.transform.SetParent(transform);
			row.gameObject.SetActive(true);
			row.GetComponentInChildren<GUI3DText>().Text = entry.Name + ": " + GetPrice(entry);
			row.AddEventListener<GUI3DOnReleaseEvent>(evt => entryClickedCallback(entry));
			rows.Add(row.gameObject);
		}
	}

	private static string GetPrice(ShopEntry entry)
	{
		if (entry.IsIAP)
		{
			ShopMarketEntry market = ShopMarketMasterList.Instance.GetEntries().Find(product => product.ShopId == entry.Id);
			return market.CostMarketPrefix + market.CostMarket + market.CostMarketSuffix;
		}
		return entry.CostGems > 0 ? entry.CostGems + " gems" : entry.CostGold + " gold";
	}
}
