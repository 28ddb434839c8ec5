using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildShopPopup : MonoBehaviour
{
	public static string POPUP_NAME = "Popup_GuildShop";
	/// <summary>
	/// Static context passed into Show for the purchase.
	/// </summary>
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

	private bool waitBuyShop;
	private GUI3DPopup popup;
	/// <summary>
	/// Scroll position, which can be set through startingScroll in Show.
	/// </summary>
	private float lastScroll;
	/// <summary>
	/// Prizes from a purchase, held until they have been shown one after another.
	/// </summary>
	private List<PrizeResult> prizesToShow;

	public GameObject processing;

	/// <summary>
	/// Gold amount to buy with gems when the player lacks gold.
	/// </summary>
	private KeyValueCollection goldToBuy;

	/// <summary>
	/// Turns guild shop entries into generic ShopEntry objects so ShopLayoutList can display them.
	/// </summary>
	private static Converter<GuildShopEntry, ShopEntry> io
		= (input) => { return new ShopEntry(input); };


	public void Awake()
	{
	}

	private void OnNotEnoughGoldBuyWithGemsClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnGoldBought(bool res)
	{
	}

	private void OnNotEnoughGoldShopClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnNotEnoughGoldCloseClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnNotEnoughGemsShopClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnNotEnoughGemsCloseClick(GUI3DOnReleaseEvent evt)
	{
	}


	private void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
	}


	public void OnDisable()
	{
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}
	
	public void UpdateList()
	{
	}

	private void OnEntryClicked(ShopEntry shopEntry)
	{
	}
	
	private void ShowNotEnoughGold(int gold)
	{
	}
	
	private void ShowNotEnoughGems(int gems)
	{
	}
	
	private void OnShopEntryBought(bool res, List<PrizeResult> results)
	{
	}

	private void HandlePrizeFeedback(List<PrizeResult> prizeResults)
	{
	}

	private void OnPrizePopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}

	public void Update()
	{
	}

	/// <summary>
	/// startingScroll restores the list position when the popup is reopened.
	/// </summary>
	public static void Show(
		string context,
		GUI3DPopupManager.OnCloseCallback onCloseCallback = null,
		float startingScroll = 0)
	{
	}
}
