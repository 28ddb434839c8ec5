using UnityEngine;

/// <summary>
/// Opens a prize chest, then waits for input before closing.
/// </summary>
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
	/// <summary>
	/// In seconds.
	/// </summary>
	public float guiDelay = 1.0f;
	/// <summary>
	/// In seconds.
	/// </summary>
	public float closeDelay = 1.5f;
	public Animation chestAnimation;
	public ParticleSystem randomParticles;
	
	GUI3DPopup popup;
	private bool showEnergyBars;
	CounterTimer timer = null;
	/// <summary>
	/// Animation first, then input; input before the chest animation ends is not handled as a
	/// close.
	/// </summary>
	enum State
	{
		WaitingAnimation,
		WaitingInput
	};	
	/// <summary>
	/// Every popup starts in the animation state.
	/// </summary>
	State currentState = State.WaitingAnimation;
	
	/// <summary>
	/// When true, the chest animation is skipped.
	/// </summary>
	bool skip = false;

	/// <summary>
	/// The public Show methods all go through ShowPrizePopup with their own title and options.
	/// </summary>
	public static void ShowCampaignPrizePopup(PrizeData prizeData, GUI3DPopupManager.OnCloseCallback closeCallback, int campaignWonCount)
	{
	}

	public static void ShowVaultPrizePopup(PrizeData prizeData, GUI3DPopupManager.OnCloseCallback closeCallback)
	{
	}

	public static void ShowQuestPrizePopup(PrizeData prizeData, GUI3DPopupManager.OnCloseCallback closeCallback, string questSubtitle)
	{
	}
	
	public static void ShowShopItemPrizePopup (PrizeData prizeData, GUI3DPopupManager.OnCloseCallback closeCallback)
	{
	}
	
	/// <summary>
	/// skip defaults to false, so the animation plays unless the caller asks to skip it.
	/// </summary>
	private static void ShowPrizePopup(PrizeData prizeData, GUI3DPopupManager.OnCloseCallback closeCallback, string title, bool showEnergyBars, int campaignWonCount, string questSubtitle, bool skip = false)
	{
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}
	
	private void Skip()
	{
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
	}

	private void Close()
	{
	}
	
	private void UpdateChest(PrizeData prize)
	{
	}
	
	public void Update()
	{
	}
}	
