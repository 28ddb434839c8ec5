/*
 * Shows a prize. Four static variants pass the prize, a title key, the energy flag, the campaign
 * won count, the quest subtitle and the skip flag to the popup manager, and OnPopupInit reads them
 * back by index. Update waits guiDelay, or no time at all with skip, or for a tap, then shows the
 * loot icon and the energy bars. The next tap closes with a positive result.
 */
using UnityEngine;

public class PrizePopup : MonoBehaviour
{
	public const string POPUP_NAME = "PrizePopup";

	public Renderer[] bodyRenderers;
	public Renderer[] lidRenderers;
	public GameObject titleContainer;
	public GameObject subtitleContainer;
	public GUI3DText questSubtitleText;
	public GUI3DText battleRepetitionsText;
	public GUI3DText tapToContinueText;
	public GUI3DProgressBar battleMasteryProgressBar;
	public GUI3DTransition popupTransition;
	public ResultsScreenLootIcon lootIcon;
	public GUI3DProgressBar energySingleplayer;
	public GUI3DProgressBar energyMultiplayer;
	public GUI3DTransition energyTransition;
	public float guiDelay = 1.0f;
	public float closeDelay = 1.5f;
	public Animation chestAnimation;
	public ParticleSystem randomParticles;
	
	GUI3DPopup popup;
	private bool showEnergyBars;
	CounterTimer timer = null;
	enum State
	{
		WaitingAnimation,
		WaitingInput
	};	
	State currentState = State.WaitingAnimation;
	
	/// <summary>
	/// Set only by the shop variant, and it makes the wait zero.
	/// </summary>
	bool skip = false;

	public static void ShowCampaignPrizePopup(PrizeData prizeData, GUI3DPopupManager.OnCloseCallback closeCallback, int campaignWonCount)
	{
		ShowPrizePopup(prizeData, closeCallback, "PRIZE_CAMPAIGN", true, campaignWonCount, null);
	}

	public static void ShowVaultPrizePopup(PrizeData prizeData, GUI3DPopupManager.OnCloseCallback closeCallback)
	{
		ShowPrizePopup(prizeData, closeCallback, "PRIZE_VAULT", false, 0, null);
	}

	public static void ShowQuestPrizePopup(PrizeData prizeData, GUI3DPopupManager.OnCloseCallback closeCallback, string questSubtitle)
	{
		ShowPrizePopup(prizeData, closeCallback, "PRIZE_QUEST", false, 0, questSubtitle);
	}
	
	public static void ShowShopItemPrizePopup (PrizeData prizeData, GUI3DPopupManager.OnCloseCallback closeCallback)
	{
		ShowPrizePopup(prizeData, closeCallback, "PRIZE_SHOP", false, 0, null, true);
	}
	
	private static void ShowPrizePopup(PrizeData prizeData, GUI3DPopupManager.OnCloseCallback closeCallback, string title, bool showEnergyBars, int campaignWonCount, string questSubtitle, bool skip = false)
	{
		// Parameter indexes 0 to 5 in this order are the ones OnPopupInit reads.
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, closeCallback, prizeData, title, showEnergyBars, campaignWonCount, questSubtitle, skip);
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		// The prize, the title, whether the energy shows, the campaign's won count, the quest's subtitle
		// and the skip flag, as ShowPrizePopup passes them.
		this.popup = popup;
		showEnergyBars = (bool)Params[2];
		skip = (bool)Params[5];
		// The boxed campaign won count, 0 in every variant but the campaign one.
		battleRepetitionsText.Text = Params[3].ToString();
		// Null in every variant but the quest one.
		questSubtitleText.Text = (string)Params[4];
		UpdateChest((PrizeData)Params[0]);
		// With guiDelay 1.0 the prize shows after one second unless a tap comes first.
		timer = new CounterTimer(skip ? 0 : guiDelay);
	}
	
	private void Skip()
	{
		timer.time = 0;
	}

	public void Awake()
	{
	}
	
	private void OnEnergyTransitionEnd(GUI3DOnTransitionEndEvent e)
	{
	}
	
	private void OnTransitionEnd(GUI3DOnTransitionEndEvent e)
	{
	}
	
	private void ShowPrize()
	{
		currentState = State.WaitingInput;
		lootIcon.StartTransition();
		// The energy bars show only for the campaign variant.
		energyTransition.gameObject.SetActive(showEnergyBars);
	}

	private void Close()
	{
		popup.Close(GUI3DPopupManager.PopupResult.Positive);
	}
	
	private void UpdateChest(PrizeData prize)
	{
		lootIcon.ShowPrize(prize);
	}
	
	public void Update()
	{
		// The prize shows after the chest's delay; a tap before it skips the wait, a tap after it closes.
		bool tap = Input.GetMouseButtonDown(0);
		timer.time -= Time.deltaTime;
		// The else keeps a tap that shows the prize from also closing in the same frame, so
		// closing takes a second tap.
		if (currentState == State.WaitingAnimation && (tap || timer.time <= 0))
		{
			Skip();
			ShowPrize();
		}
		else if (currentState == State.WaitingInput && tap)
		{
			Close();
		}
	}
}	
