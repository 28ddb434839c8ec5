using UnityEngine;

/// <summary>
/// Code that controls the fortress' top bar.
/// This includes resources acquisition and spending,
/// main popup opening.
/// </summary>
public class FortressTopBarScreen : MonoBehaviour
{
	/// <summary>
	/// Name under which this screen is registered with the GUI; other code can look the screen up
	/// by this string, so renaming it breaks those lookups.
	/// </summary>
	public const string GUI_NAME = "FortressTopBar";
	
	// ======================================
    // ATRIBUTOS DE INSPECTOR
    // ======================================
	public GameObject topBarContainer;
	/// <summary>
	/// Transition for the whole bar, kept separate from the buttons' transition so each can be
	/// played on its own.
	/// </summary>
	public GUI3DTransition topBarContainerTransition;
	public GUI3DTransition buttonsContainerTransition;
	public GUI3DButton statsButton;
	public GUI3DButton inventoryButton;
	public GUI3DButton settingsButton;
	public GUI3DButton achievementsButton;
	public GUI3DObject achievementsNotificationIcon;
	public GUI3DText achievementsNotificationText;
	public GUI3DButton fullscreenButton;
	public GUI3DObject fullscreenMaximizeIcon;
	public GUI3DObject fullscreenMinimizeIcon;
	/// <summary>
	/// Gems and gold each use a FortressTopBarResource, while honor points use a plain text field.
	/// </summary>
	public FortressTopBarResource gemsAmount;
	public FortressTopBarResource goldAmount;
	public GUI3DProgressBar goldBar;
	public GUI3DButton honorPointsButton;
	public GameObject honorPointsContainer;
	public GUI3DText honorPointsAmount;
	
	/// <summary>
	/// Estados del HUD en los que hay que ocultar el top bar.
	/// </summary>
	public string[] hideInGuiStates;
	
    /// <summary>
	/// Estados del HUD en los que el top bar no hay que aplicar la transicion (IgnoringThisTransition)
	/// </summary>
	public string[] ignoreTransitionsInGuiStates;
	
    // ======================================
    // ATRIBUTOS PRIVADOS
    // ======================================
	private GUI3D gui3d;
	/// <summary>
	/// Backing value for the write-only VisibleInTutorial property.
	/// </summary>
	private bool visibleInTutorial;
	
	// ======================================
    // METODOS PUBLICOS
    // ======================================
	
	/// <summary>
	/// Setter para que el tutorial indique cuando se debe mostrar y cuando ocultar el top bar.
	/// </summary>
	public bool VisibleInTutorial
	{
		// Write-only: the tutorial can set this value but nothing can read it back through the
		// property.
		set
		{
			visibleInTutorial = value;
		}
	}
	
	/// <summary>
	/// Code executed when the game object is created.
	/// </summary>
	public void Awake()
	{
		visibleInTutorial = true;
		honorPointsButton.AddEventListener<GUI3DOnReleaseEvent>(OnHonorClick);
		goldAmount.buyButton.AddEventListener<GUI3DOnReleaseEvent>(OnBuyGoldClick);
		gemsAmount.buyButton.AddEventListener<GUI3DOnReleaseEvent>(OnBuyGemsClick);
	}
	
    // ======================================
    // CALLBACKS
    // ======================================
	
	/// <summary>
	/// Called when the full screen button is clicked.
	/// </summary>
	/// <param name="evt">Event information.</param>
	private void OnFullScreenClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	/// <summary>
	/// Called when the +/Buy gold button is clicked.
	/// </summary>
	/// <param name="evt">Event information.</param>
	private void OnBuyGoldClick(GUI3DOnReleaseEvent evt)
	{
		// Gold is sold among the deals.
		ShopPopup.Show(ShopPopupState.CategoryDeals);
	}
	
	/// <summary>
	/// Called when the +/Buy gems button is clicked.
	/// </summary>
	/// <param name="evt">Event information.</param>
	private void OnBuyGemsClick(GUI3DOnReleaseEvent evt)
	{
		ShopPopup.Show(ShopPopupState.CategoryGems);
	}
	
	/// <summary>
	/// Called when the gold resource was sent to the top bar.
	/// </summary>
	/// <param name="fromPosition">Location of the event that sent the resources.</param>
	public void UpdateGoldAnimation(Vector3 fromPosition)
	{
	}
	
	/// <summary>
	/// Called when the gems resource was sent to the top bar.
	/// </summary>
	/// <param name="fromPosition">Location of the event that sent the resources.</param>
	public void UpdateGemsAnimation(Vector3 fromPosition)
	{
	}
	
	/// <summary>
	/// Called when the GUI3D is initialized.
	/// </summary>
	/// <param name="g">The 3D gui.</param>
	private void OnGui3dInit(GUI3D g)
	{
		bool ignoreTransitions = System.Array.IndexOf(ignoreTransitionsInGuiStates, GUI3DManager.Instance.TransitionManager.CurrentState) >= 0;
		topBarContainerTransition.IgnoringThisTransition = ignoreTransitions;
		buttonsContainerTransition.IgnoringThisTransition = ignoreTransitions;
		Update();
	}
	
	/// <summary>
	/// Updates the values for the resources in TopBar.
	/// </summary>
	private void UpdateResources()
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		goldAmount.SetAmount(player.Gold);
		gemsAmount.SetAmount(player.Gems);
		goldBar.Progress = Mathf.Clamp01((float)player.Gold / player.GoldCapacity);
	}
	
	/// <summary>
	/// Update the visibility of this object depending upon the current gui states and the tutorial status.
	/// </summary>
	private void UpdateVisibility()
	{
		bool visible = visibleInTutorial && System.Array.IndexOf(hideInGuiStates, GUI3DManager.Instance.TransitionManager.CurrentState) < 0;
		topBarContainer.SetActive(visible);
	}
	
	/// <summary>
	/// Updates the honor points in top bar.
	/// </summary>
	private void UpdateHonorPoints()
	{
		honorPointsAmount.Text = GameManager.Instance.LoginData.playerData.HonorPoints.ToString();
	}
	
	/// <summary>
	/// Code executed at updated.
	/// </summary>
	public void Update()
	{
		UpdateResources();
		UpdateHonorPoints();
		UpdateAchievementsNotification();
		UpdateVisibility();
	}
	
	/// <summary>
	/// Updates the notification of achievements being shown.
	/// </summary>
	private void UpdateAchievementsNotification() 
	{
		int claimable = AchievementMasterList.Instance.GetEntries().FindAll(GameManager.Instance.LoginData.playerData.CanClaimAchievement).Count;
		achievementsNotificationIcon.gameObject.SetActive(claimable > 0);
		achievementsNotificationText.Text = claimable.ToString();
	}
	
	/// <summary>
	/// Called when the stats button is clicked.
	/// </summary>
	/// <param name="evt">Event information.</param>
	private void OnStatsClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	/// <summary>
	/// Called when the inventory button is clicked.
	/// </summary>
	/// <param name="evt">Event information.</param>
	private void OnInventoryClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	/// <summary>
	/// Called when the settings button is clicked.
	/// </summary>
	/// <param name="evt">Event information.</param>
	private void OnSettingsClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	/// <summary>
	/// Called when the achievements button is clicked.
	/// </summary>
	/// <param name="evt">Event information.</param>
	private void OnAchievementClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	/// <summary>
	/// Called when the honor points button is clicked.
	/// </summary>
	/// <param name="evt">Event information.</param>
	private void OnHonorClick(GUI3DOnReleaseEvent evt)
	{
		int honorPoints = GameManager.Instance.LoginData.playerData.HonorPoints;
		HonorProgressPopup.Show(honorPoints, honorPoints, null, false, false);
	}
}
