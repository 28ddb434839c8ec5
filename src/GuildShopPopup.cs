/*
 * Popup shop selling the guild's items to the player for gold and gems. The list holds the enabled
 * entries up to the guild's shop level. A click either buys, with one purchase pending at a time,
 * or swaps the list for a panel naming the missing gold or gems. The gold panel can buy the
 * missing gold with gems, falling through to the gems panel when gems are short too. The prizes of
 * a purchase are shown one popup after another, each opened when the previous one closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildShopPopup : MonoBehaviour
{
	public static string POPUP_NAME = "Popup_GuildShop";
	private static string purchaseContext;

	public Camera guiSpecialCamera;
	public GUI3DButton closeButton;
	public ShopLayoutList shopList;
	public GUI3DText guildNameText;

	public GUI3DPanel panelList;
	public GUI3DPanel panelNotEnoughGems;
	public GUI3DPanel panelNotEnoughGold;

	public GUI3DButton notEnoughGoldCloseButton;
	public GUI3DButton notEnoughGoldShopButton;
	public GUI3DText notEnoughGoldAmount;
	public GUI3DButton notEnoughGoldBuyWithGems;
	public GUI3DText notEnoughGoldGemsAmount;

	public GUI3DButton notEnoughGemsCloseButton;
	public GUI3DButton notEnoughGemsShopButton;
	public GUI3DText notEnoughGemsAmount;

	/// <summary>
	/// True while a purchase is pending; clicks on entries are ignored until it answers.
	/// </summary>
	private bool waitBuyShop;
	private GUI3DPopup popup;
	private float lastScroll;
	private List<PrizeResult> prizesToShow;

	public GameObject processing;

	/// <summary>
	/// The gold to buy from the not-enough-gold panel, set by ShowNotEnoughGold and read when its
	/// gems button is clicked.
	/// </summary>
	private KeyValueCollection goldToBuy;

	/// <summary>
	/// Wraps each guild shop entry for the shared shop list.
	/// </summary>
	private static Converter<GuildShopEntry, ShopEntry> toShopEntry
		= (input) => { return new ShopEntry(input); };


	public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
		closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
		notEnoughGoldCloseButton.AddEventListener<GUI3DOnReleaseEvent>(OnNotEnoughGoldCloseClick);
		notEnoughGoldShopButton.AddEventListener<GUI3DOnReleaseEvent>(OnNotEnoughGoldShopClick);
		notEnoughGoldBuyWithGems.AddEventListener<GUI3DOnReleaseEvent>(OnNotEnoughGoldBuyWithGemsClick);
		notEnoughGemsCloseButton.AddEventListener<GUI3DOnReleaseEvent>(OnNotEnoughGemsCloseClick);
		notEnoughGemsShopButton.AddEventListener<GUI3DOnReleaseEvent>(OnNotEnoughGemsShopClick);
	}

	/// <summary>
	/// The missing gold bought with gems, when the player has them.
	/// </summary>
	private void OnNotEnoughGoldBuyWithGemsClick(GUI3DOnReleaseEvent evt)
	{
		// The gem price comes from the same collection shown on the panel, so the cost checked
		// matches the cost shown.
		int gems = GameManager.Instance.LoginData.playerData.Gems, cost = PlayerData.GetBuyResourcesGemCost(goldToBuy);
		if (gems < cost)
			ShowNotEnoughGems(cost - gems);
		else
			GameServer.Instance.BuyResources(goldToBuy, OnGoldBought);
	}

	private void OnGoldBought(bool res)
	{
		// The list returns whatever the purchase answer.
		ShowPanel(panelList);
	}

	private void OnNotEnoughGoldShopClick(GUI3DOnReleaseEvent evt)
	{
		ShowPanel(panelList);
		ShopPopup.Show(ShopPopupState.SelectCategory);
	}

	private void OnNotEnoughGoldCloseClick(GUI3DOnReleaseEvent evt)
	{
		ShowPanel(panelList);
	}

	private void OnNotEnoughGemsShopClick(GUI3DOnReleaseEvent evt)
	{
		ShowPanel(panelList);
		ShopPopup.Show(ShopPopupState.CategoryGems);
	}

	private void OnNotEnoughGemsCloseClick(GUI3DOnReleaseEvent evt)
	{
		ShowPanel(panelList);
	}


	private void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
		popup.Close(GUI3DPopupManager.PopupResult.Negative);
	}


	public void OnDisable()
	{
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		// The first parameter must be a float; Show passes startingScroll there.
		lastScroll = (float)Params[0];
		guildNameText.Text = GameManager.Instance.LoginData.playerData.GuildData.Name;
		ShowPanel(panelList);
		UpdateList();
	}
	
	public void UpdateList()
	{
		int shopLevel = GameManager.Instance.LoginData.playerData.GuildData.ShopLevel;
		// An entry shows only when enabled and its level is at most the guild's; e.g. at shop
		// level 2, entries of levels 1 and 2 show and level 3 does not.
		shopList.Show(GuildShopMasterList.Instance.GetEntries().FindAll(entry => entry.Enabled && entry.ShopLevel <= shopLevel).ConvertAll(toShopEntry), OnEntryClicked);
	}

	private void ShowPanel(GUI3DPanel panel)
	{
		// The panel passed is the only one left active.
		panelList.gameObject.SetActive(panel == panelList);
		panelNotEnoughGold.gameObject.SetActive(panel == panelNotEnoughGold);
		panelNotEnoughGems.gameObject.SetActive(panel == panelNotEnoughGems);
	}

	private void OnEntryClicked(ShopEntry shopEntry)
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		if (waitBuyShop)
			return;
		// Gold is checked first, so when both are short the gold panel shows; e.g. an entry
		// costing 500 gold with 300 held shows 200 missing.
		if (player.Gold < shopEntry.CostGold)
			ShowNotEnoughGold(shopEntry.CostGold - player.Gold);
		else if (player.Gems < shopEntry.CostGems)
			ShowNotEnoughGems(shopEntry.CostGems - player.Gems);
		else
		{
			waitBuyShop = true;
			processing.SetActive(true);
			GameServer.Instance.BuyGuildShop(GuildShopMasterList.Instance.GetEntry(shopEntry.Id), GameServer.Instance.ServerTime, OnShopEntryBought);
		}
	}
	
	private void ShowNotEnoughGold(int gold)
	{
		// The missing gold as a resource collection keyed by the gold id, with the amount as text.
		goldToBuy = new KeyValueCollection { { ResourceEntry.GOLD_RESOURCE_ID, gold.ToString() } };
		notEnoughGoldAmount.Text = gold.ToString();
		notEnoughGoldGemsAmount.Text = PlayerData.GetBuyResourcesGemCost(goldToBuy).ToString();
		ShowPanel(panelNotEnoughGold);
	}
	
	private void ShowNotEnoughGems(int gems)
	{
		notEnoughGemsAmount.Text = gems.ToString();
		ShowPanel(panelNotEnoughGems);
	}
	
	private void OnShopEntryBought(bool res, List<PrizeResult> results)
	{
		waitBuyShop = false;
		processing.SetActive(false);
		// A failed purchase only hides the processing indicator.
		if (res)
			HandlePrizeFeedback(results);
	}

	/// <summary>
	/// The prizes shown one after another.
	/// </summary>
	private void HandlePrizeFeedback(List<PrizeResult> prizeResults)
	{
		prizesToShow = prizeResults;
		// Needs at least one prize. The first is removed before its popup opens, so the close
		// handler sees only the rest.
		PrizeData prize = prizesToShow[0].prizeData;
		prizesToShow.RemoveAt(0);
		PrizePopup.ShowShopItemPrizePopup(prize, OnPrizePopupClosed);
	}

	private void OnPrizePopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
		// With prizes left the chain continues; e.g. three prizes open three popups in turn.
		if (prizesToShow.Count > 0)
			HandlePrizeFeedback(prizesToShow);
	}

	public void Update()
	{
	}

	public static void Show(
		string context,
		GUI3DPopupManager.OnCloseCallback onCloseCallback = null,
		float startingScroll = 0)
	{
		purchaseContext = context;
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, onCloseCallback, startingScroll);
	}
}
