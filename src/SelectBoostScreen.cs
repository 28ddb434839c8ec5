/*
 * Lists the boosts the player owns and activates the clicked one in a preset slot.
 * SetConfiguration stores the slot and an optional auto-close time in static fields before the
 * screen opens. OnGui3dInit then fills the list. A click raises a tutorial event, asks the server
 * to activate the boost in that slot, and goes back to the hall of heroes when the server answers.
 * With a positive time, the screen also goes back by itself when that time runs out.
 */
using UnityEngine;


public class SelectBoostScreen : MonoBehaviour
{
	public const string GUI_NAME = "SelectBoost";
	private const string SHOW_HALL_OF_HEROES_TRANSITION = "ShowHallOfHeroes";

	public GUI3DButton closeButton;
	public GUI3DButton okButton;
	public SelectBoostLayoutList selectBoostList;
    public GUI3DButton openShopButton;
	public GUI3DLayout layout;
	public GUI3DText autoCloseTimeText;

	GUI3D gui3d;

	static int slot;
	static float autoCloseTime = 0;
	BoostEntry selectedBoostEntry;
    
	public static void SetConfiguration(int slot, float autoCloseTime = 0)
	{
		SelectBoostScreen.slot = slot;
		SelectBoostScreen.autoCloseTime = autoCloseTime;
	}
    
	public void Awake()
	{
		closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
	}
    
    private void OnOpenShopClick(GUI3DOnReleaseEvent evt)
	{

	}
	private void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition(SHOW_HALL_OF_HEROES_TRANSITION);
	}

	public void OnDisable()
	{
	}

	protected void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		UpdateBoostsList();
	}

	void UpdateBoostsList()
	{
		// Each owned boost id is turned into its master list entry before it is shown.
		selectBoostList.Show(GameManager.Instance.LoginData.playerData.Inventory.Boosts.ConvertAll(owned => BoostMasterList.Instance.GetEntry(owned.Id)), OnBoostClicked);
	}

	public void Update()
	{
		UpdateAutoClose();
	}

	void UpdateAutoClose()
	{
		// A screen opened with an auto-close time closes by itself when it runs out.
		if (autoCloseTime > 0)
		{
			autoCloseTime -= Time.deltaTime;
			// Shows whole seconds rounded up while the countdown runs: 4.3 left shows 5, and 0.2
			// left shows 1.
			autoCloseTimeText.Text = ((int)autoCloseTime + 1).ToString();
			if (autoCloseTime <= 0)
			{
				OnCloseClick(null);
			}
		}
	}

	void OnBoostClicked(BoostEntry boostEntry)
	{
		TutorialManager.Raise(TutorialEventType.ArmoryBoostClick, boostEntry.Id);
		selectedBoostEntry = boostEntry;
		GameServer.Instance.ActivateBoost(boostEntry, slot, GameServer.Instance.ServerTime, ok => OnCloseClick(null));
	}

	void OnConfirmPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}
}
