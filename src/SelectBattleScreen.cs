/*
 * Lets the player start a campaign battle or go to opponent selection for multiplayer. Each button
 * first brings the matching energy up to the server time. At zero or below it opens the energy
 * recharge popup instead. The campaign path creates the next battle from the player's progress and
 * starts it once the server agrees. A Positive recharge close repeats the campaign click.
 */
using UnityEngine;


public class SelectBattleScreen : MonoBehaviour
{
	public const string GUI_NAME = "SelectBattle";
	/// <summary>
	/// Also read by SelectOpponentScreen as the time of multiplayer battles.
	/// </summary>
	public const int BATTLE_TIME = 120;
	private const string MULTIPLAYER_MAP_ID = "map01";
	private const string SHOW_SELECT_OPPONENT_TRANSITION = "ShowSelectOpponent";

	public GUI3DButton fightSinglePlayerButton;
	public GUI3DButton fightMultiPlayerButton;
	public GUI3DText findOpponentCostText;

	public GameObject multiplayerBlocker;

	GUI3D gui3d = null;

	public void Awake()
	{
		fightSinglePlayerButton.AddEventListener<GUI3DOnReleaseEvent>(OnFightSinglePlayerButtonClick);
		fightMultiPlayerButton.AddEventListener<GUI3DOnReleaseEvent>(OnFightMultiPlayerButtonClick);
	}

	private void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		findOpponentCostText.Text = GameManager.Instance.LoginData.playerData.SelectOpponentCost.ToString();
	}

	void OnFightSinglePlayerButtonClick(GUI3DOnReleaseEvent evt)
	{
		// The next campaign battle, once there is energy for it.
		PlayerData player = GameManager.Instance.LoginData.playerData;
		player.UpdateSinglePlayerEnergy(GameServer.Instance.ServerTime);
		if (player.SpEnergy <= 0)
		{
			RechargeEnergyPopup.Show(OnLowEnergyPopupClosed);
			return;
		}
		// If the server refuses the creation, nothing further happens here.
		GameServer.Instance.CreateSinglePlayerBattle(player.SinglePlayerProgress.GetNextBattle(), BATTLE_TIME, (ok, battleData) =>
		{
			if (ok)
			{
				GameManager.Instance.StartBattle(battleData, GameMode.SinglePlayer);
			}
		});
	}

	void OnFightMultiPlayerButtonClick(GUI3DOnReleaseEvent evt)
	{
		// The opponents, once there is multiplayer energy for a battle.
		PlayerData player = GameManager.Instance.LoginData.playerData;
		player.UpdateMultiplayerEnergy(GameServer.Instance.ServerTime);
		if (player.MpEnergy <= 0)
		{
			// No callback, so closing the recharge popup does not come back to the multiplayer
			// click.
			RechargeEnergyPopup.Show(null);
			return;
		}
		SelectOpponentScreen.SetConfiguration(MULTIPLAYER_MAP_ID);
		GUI3DManager.Instance.ExecuteTransition(SHOW_SELECT_OPPONENT_TRANSITION);
	}

	void OnBuyResourcesPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}

	void OnLowEnergyPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
		if (result == GUI3DPopupManager.PopupResult.Positive)
		{
			// Passes null for the event, which the click handler does not read.
			OnFightSinglePlayerButtonClick(null);
		}
	}
}
