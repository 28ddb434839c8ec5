using UnityEngine;

/// <summary>
/// Lists the multiplayer battles for a map and offers replay or revenge.
/// </summary>
public class NewBattlesScreen : MonoBehaviour
{
	public GUI3DButton closeButton;
	public GUI3DText goldText;
	public GameObject goldContainer;
	public GUI3DText honorPointsText;
	public GameObject honorPointsContainer;
	public SelectBattleList selectBattleList;

	private GUI3D gui3d;
	bool waiting = false;
	GUI3DPopup processingPopup = null;
	MultiplayerBattleData battleSelected;
	MultiplayerBattleData[] battles;
	/// <summary>
	/// Kept apart from battles to identify which opponents can be revenged.
	/// </summary>
	string[] revengeOpponentIds;
	
	/// <summary>
	/// Static, so SetConfiguration can be called before the screen is created.
	/// </summary>
	static string mapId;
	
	/// <summary>
	/// Call this before opening the screen; it sets which map's battles are listed.
	/// </summary>
	public static void SetConfiguration(string mapId)
	{
		NewBattlesScreen.mapId = mapId;
	}

	public void Awake()
	{
	}
	
	private void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
	}

	public void OnDisable()
	{
	}
	
	private void OnGui3dInit(GUI3D gui)
	{
	}
	
	private void UpdateResults()
	{
	}
	
	private void OnReplayBattleClicked(MultiplayerBattleData battle)
	{
	}
	
	private void OnRevengeBattleClicked(MultiplayerBattleData battle)
	{
	}
	
	private void OnLowEnergyPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}
	
	private void OnBattleCreated(bool res, MultiplayerBattleData battleData)
	{
	}
}
