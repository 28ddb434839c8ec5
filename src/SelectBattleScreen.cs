using UnityEngine;


public class SelectBattleScreen : MonoBehaviour
{
	public GUI3DButton fightSinglePlayerButton;
	public GUI3DButton fightMultiPlayerButton;
	public GUI3DText findOpponentCostText;

	/// <summary>
	/// Covers the multiplayer button while multiplayer is not available.
	/// </summary>
	public GameObject multiplayerBlocker;

	GUI3D gui3d = null;

	public void Awake()
	{
	}

	private void OnInit(GUI3D g)
	{
	}

	void OnFightSinglePlayerButtonClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnFightMultiPlayerButtonClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnBuyResourcesPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}

	void OnLowEnergyPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}
}
