/*
 * Lists the battles in the login's newBattles, with revengeOpponentIds in the same order. A replay
 * reads the battle from the server, and a revenge creates one against the opponent at the battle's
 * index; one waiting flag keeps these requests apart. A created battle starts the game, and
 * closing clears the list locally and on the server before going to the fortress.
 */
using System.Linq;
using UnityEngine;

public class NewBattlesScreen : MonoBehaviour
{
	private const string SHOW_FORTRESS_TRANSITION = "ShowFortress";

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
	string[] revengeOpponentIds;
	
	static string mapId;
	
	public static void SetConfiguration(string mapId)
	{
		NewBattlesScreen.mapId = mapId;
	}

	public void Awake()
	{
		closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
	}
	
	/// <summary>
	/// The battles seen leave the log, then the fortress is back.
	/// </summary>
	private void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
		// The list clears locally before the server call; the transition waits for the reply,
		// whatever it is.
		GameManager.Instance.LoginData.newBattles = null;
		GameServer.Instance.ClearNewBattles(ok => GUI3DManager.Instance.ExecuteTransition(SHOW_FORTRESS_TRANSITION));
	}

	public void OnDisable()
	{
	}
	
	private void OnGui3dInit(GUI3D gui)
	{
		gui3d = gui;
		UpdateResults();
	}
	
	private void UpdateResults()
	{
		battles = GameManager.Instance.LoginData.newBattles;
		revengeOpponentIds = GameManager.Instance.LoginData.newBattlesRevengeOpponentIds;
		selectBattleList.Show(battles, revengeOpponentIds, OnReplayBattleClicked, OnRevengeBattleClicked);
	}
	
	private void OnReplayBattleClicked(MultiplayerBattleData battle)
	{
		if (!waiting)
		{
			waiting = true;
			GameServer.Instance.ReadMultiplayerBattle(battle.battleId, OnBattleCreated);
		}
	}
	
	private void OnRevengeBattleClicked(MultiplayerBattleData battle)
	{
		if (!waiting)
		{
			waiting = true;
			// Kept so the recharge popup can retry this battle and so a created revenge can be
			// removed from the list.
			battleSelected = battle;
			// The arrays are parallel: the battle at index 2 uses revengeOpponentIds[2].
			GameServer.Instance.CreateMultiplayerRevengeBattle(battle.mapId, revengeOpponentIds[System.Array.IndexOf(battles, battle)], SelectBattleScreen.BATTLE_TIME, OnBattleCreated);
		}
	}
	
	private void OnLowEnergyPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
		if (result == GUI3DPopupManager.PopupResult.Positive)
		{
			OnRevengeBattleClicked(battleSelected);
		}
	}
	
	/// <summary>
	/// A battle read back from the log has its result and is replayed; an accepted revenge leaves the
	/// new battles; a revenge refused for want of energy offers its recharge.
	/// </summary>
	private void OnBattleCreated(bool res, MultiplayerBattleData battleData)
	{
		waiting = false;
		if (res)
		{
			// A battle without a result is a new revenge battle, and a battle read back for replay
			// has one.
			if (battleData.result == null)
			{
				LoginData login = GameManager.Instance.LoginData;
				// An index of -1, for a battle not in the list, removes nothing.
				int index = System.Array.IndexOf(login.newBattles, battleSelected);
				// Both arrays drop the same index: of three battles, index 1 leaves 0 and 2.
				login.newBattles = login.newBattles.Where((battle, i) => i != index).ToArray();
				login.newBattlesRevengeOpponentIds = login.newBattlesRevengeOpponentIds.Where((id, i) => i != index).ToArray();
			}
			GameManager.Instance.StartBattle(battleData, (battleData.result != null) ? GameMode.ReplayMultiplayer : GameMode.Multiplayer);
		}
		else
		{
			// Any failure, replays included, shows the recharge popup, and a positive close
			// retries the revenge on battleSelected.
			RechargeEnergyPopup.Show(OnLowEnergyPopupClosed);
		}
	}
}
