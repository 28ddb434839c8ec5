using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop, opened on one of ShopPopupState's categories. Gems are sold through the store (Kongregate's
/// on its page, in-app billing elsewhere); the other entries for their gems or gold, any gold missing
/// bought with gems first.
/// </summary>
public class ShopPopup : MonoBehaviour
{
	public const string POPUP_NAME = "ShopPopup";

	public static IBeLordInApp InApp = new InAppBilling();

	/// <summary>
	/// One for each category, in ShopPopupState's order.
	/// </summary>
	public GUI3DButton[] categoryButtons;
	public ShopLayoutList shopList;
	public GUI3DButton restoreButton;

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		for (int i = 0; i < categoryButtons.Length; i++)
		{
			ShopPopupState category = (ShopPopupState)((i + 1) * 100);
			categoryButtons[i].AddEventListener<GUI3DOnReleaseEvent>(evt => ShowCategory(category));
		}
		restoreButton.AddEventListener<GUI3DOnReleaseEvent>(OnRestoreClick);
		ShowCategory((ShopPopupState)Params[0]);
	}

	/// <summary>
	/// Each category sells the ShopEntryType of its rank.
	/// </summary>
	private void ShowCategory(ShopPopupState category)
	{
		ShopEntryType type = (ShopEntryType)((int)category / 100 - 1);
		shopList.Show(ShopMasterList.Instance.GetEntries().FindAll(entry => entry.Enabled && entry.Type == type), OnEntryClicked);
	}

	private void OnEntryClicked(ShopEntry shopEntry)
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		GameServer server = GameServer.Instance;
		if (shopEntry.IsIAP && KongregateGameObject.Instance != null)
		{
			KongregateGameObject.Instance.Purchase(shopEntry, server.ServerTime, POPUP_NAME, OnPurchased);
		}
		else if (shopEntry.IsIAP)
		{
			string productId = ShopMarketMasterList.Instance.GetEntries().Find(market => market.ShopId == shopEntry.Id).MarketId;
			InApp.Buy(productId, 1, (product, receipt, quantity) => OnPurchased(true, shopEntry, receipt), error => {}, error => {});
		}
		else if (player.Gold < shopEntry.CostGold)
		{
			server.BuyResources(KeyValueCollection.Parse(ResourceEntry.GOLD_RESOURCE_ID + ":" + (shopEntry.CostGold - player.Gold)), ok => OnPurchased(ok, shopEntry, null));
		}
		else
		{
			OnPurchased(true, shopEntry, null);
		}
	}

	private void OnPurchased(bool res, ShopEntry shopEntry, string token)
	{
		if (res)
		{
			GameServer.Instance.BuyShop(shopEntry, GameServer.Instance.ServerTime, token, OnShopEntryBought);
		}
	}

	private void OnShopEntryBought(bool res, List<PrizeResult> results)
	{
		if (res && results.Count > 0)
		{
			PrizePopup.ShowShopItemPrizePopup(results[0].prizeData, null);
		}
	}

	/// <summary>
	/// The store's transactions go to the server as "receipt:product" pairs.
	/// </summary>
	private void OnRestoreClick(GUI3DOnReleaseEvent evt)
	{
		InApp.RestorePurchases(() =>
		{
			string[] products = InApp.GetAllTransactions();
			string[] receipts = InApp.GetAllTransactionsReceipts();
			string data = "";
			for (int i = 0; i < receipts.Length; i++)
			{
				data += receipts[i] + ":" + products[i] + ",";
			}
			GameServer.Instance.RestorePurchases(GameServer.Instance.ServerTime, data, OnShopEntryBought);
		});
	}

	public static void Show(ShopPopupState category)
	{
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, null, category);
	}
}
