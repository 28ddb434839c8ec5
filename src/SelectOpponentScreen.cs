/*
 * Finds a multiplayer opponent, shows both squads and the honor at stake, and starts the battle on
 * Fight or when a 30-second countdown ends. The opponent found is kept in a session variable, so a
 * trip to the boost screen and back keeps it, while a new battle or a close clears it. Two flags
 * stop a second search or battle request while one is pending. A failed search closes the screen,
 * and a failed battle creation closes it and opens the energy recharge popup. SetConfiguration
 * must set the map id before the screen opens.
 */
using UnityEngine;


public class SelectOpponentScreen : MonoBehaviour
{
	/// <summary>
	/// Seconds from a found opponent to the automatic fight.
	/// </summary>
	private const int BATTLE_START_TIME = 30;
	private const int CLIENT_TO_SERVER_TIME = 15;
	/// <summary>
	/// Seconds of countdown held back from boost editing; SelectBoostScreen gets the rest as its
	/// auto-close time.
	/// </summary>
	private const int ALLOW_BOOST_EDIT_TIME = 5;
	private const string SHOW_FORTRESS_TRANSITION = "ShowFortress";
	private const string SHOW_SELECT_BOOST_TRANSITION = "ShowSelectBoost";

	GUI3D gui3d;

	public GUI3DObject blocker;
	public GUI3DButton nextOpponentButton;
	public GUI3DText nextOpponentCostText;
	public GUI3DButton fightButton;
	public GUI3DText battleStartsInTimeText;
	public GUI3DButton closeButton;
	public GUI3DText playerSquadName;
	public GUI3DText enemySquadName;

	public GUI3DText playerGoldAmountText;
	public GUI3DProgressBar playerGoldProgressBar;
	public GUI3DText playerMaxGoldAmountText;
	public GUI3DText playerGemsAmountText;
	public GUI3DText playerHonorPointsAmountText;

	public GUI3DText enemyWonHonorPointsText;
	public GUI3DText enemyWonGoldText;
	public GUI3DText enemyLostHonorPointsText;
	public GUI3DText enemyHonorPoints;

	public SelectOpponentBoostGUI[] playerBoosts;

	public SelectOpponentAvatarGUI[] opponentHeroesGui;
	public SelectOpponentAvatarGUI[] playerHeroesGui;

	public Camera guiSpecialCamera;
	
	public GameObject processingIcon;

	public EnergyProgressBar energyProgressBar;
	
	/// <summary>
	/// Kept between openings of the screen; null means no opponent is held.
	/// </summary>
	SessionVariable<FindOpponentResultData> findOpponentResultData;
	bool waitingFindOpponent = false;
	bool waitingCreateBattle = false;
	
	float battleStartTime;
	/// <summary>
	/// Only the first ShowPlayerSquad in this object's life passes run as true.
	/// </summary>
	bool playerHeroesShowFirstTime = true;
	
	float blockerVisibility = 0f;

	GUI3DPopup processingPopup = null;
	private static string mapId;

	public static string GUI_NAME = null;
	
	public static void SetConfiguration(string mapId) {
		SelectOpponentScreen.mapId = mapId;
	}

	public void Awake()
	{
		findOpponentResultData = SessionVariable<FindOpponentResultData>.Create("findOpponentResultData");
		nextOpponentButton.AddEventListener<GUI3DOnReleaseEvent>(OnNextOpponentClick);
		fightButton.AddEventListener<GUI3DOnReleaseEvent>(OnFightClick);
		closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
	}

	private void OnGui3dInit(GUI3D g)
	{
		// Back from the boosts, the opponent found is still the one shown.
		gui3d = g;
		ShowPlayerStats();
		ShowPlayerSquad();
		ShowPlayerBoosts();
		if (findOpponentResultData.Value == null)
		{
			FindOpponent();
		}
		else
		{
			ShowEnemySquad(false);
		}
	}
	
	void ShowPlayerStats()
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		playerGoldAmountText.Text = player.Gold.ToString();
		playerGemsAmountText.Text = player.Gems.ToString();
		playerHonorPointsAmountText.Text = player.HonorPoints.ToString();
		nextOpponentCostText.Text = player.SelectOpponentCost.ToString();
	}
	
	/// <summary>
	/// Hides the old enemy squad while the search runs. A call made during a pending search is
	/// ignored.
	/// </summary>
	void FindOpponent()
	{
		if (!waitingFindOpponent)
		{
			waitingFindOpponent = true;
			HideEnemySquad();
			GameServer.Instance.FindOpponent(OnFindOpponentResult);
		}
	}
	
	void OnFindOpponentResult(bool res, FindOpponentResultData findOpponentResultData)
	{
		// Without the gold for the search the screen closes; an opponent found is fought when the
		// countdown ends.
		waitingFindOpponent = false;
		if (!res)
		{
			OnCloseClick(null);
			return;
		}
		this.findOpponentResultData.Value = findOpponentResultData;
		// The countdown restarts only when a new opponent arrives, so a return from the boost
		// screen keeps the old deadline.
		battleStartTime = Time.time + BATTLE_START_TIME;
		ShowPlayerStats();
		ShowEnemySquad(true);
	}
	
	void HideEnemySquad()
	{
		foreach (SelectOpponentAvatarGUI avatar in opponentHeroesGui)
		{
			avatar.Hide();
		}
	}
	
	void ShowEnemySquad(bool run)
	{
		// The honor a win gives and a loss costs against this opponent.
		FindOpponentResultData opponent = findOpponentResultData.Value;
		int honorPoints = GameManager.Instance.LoginData.playerData.HonorPoints;
		enemySquadName.Text = opponent.playerId;
		enemyHonorPoints.Text = opponent.honorPoints.ToString();
		// Both values come from MatchMakingScore, given the player's honor and the opponent's.
		enemyWonHonorPointsText.Text = MatchMakingScore.GetWonHonorPoints(honorPoints, opponent.honorPoints).ToString();
		enemyLostHonorPointsText.Text = MatchMakingScore.GetLostHonorPoints(honorPoints, opponent.honorPoints).ToString();
		SelectOpponentAvatarGUI.ShowSquad(opponentHeroesGui, opponent.squad, run);
	}
	
	void ShowPlayerBoosts() {
		foreach (SelectOpponentBoostGUI boost in playerBoosts)
		{
			boost.Init(OnBoostClick, GameManager.Instance.LoginData.playerData.Squad);
		}
	}
	
	void ShowPlayerSquad()
	{
		SelectOpponentAvatarGUI.ShowSquad(playerHeroesGui, GameManager.Instance.LoginData.playerData.Squad, playerHeroesShowFirstTime);
		playerHeroesShowFirstTime = false;
	}
	
	void PlaySquadAimAnimation()
	{
	}
	
	void StopSquadAimAnimation()
	{
	}

	void OnFightClick(GUI3DOnReleaseEvent evt)
	{
		// Needs an opponent and no pending request. Update also calls this with a null event once
		// the countdown ends.
		if (findOpponentResultData.Value != null && !waitingCreateBattle)
		{
			waitingCreateBattle = true;
			OnEnergyConsumptionPlayed();
		}
	}

	void OnEnergyConsumptionPlayed()
	{
		// Uses the map id from SetConfiguration and the battle time from SelectBattleScreen.
		GameServer.Instance.CreateMultiplayerBattle(mapId, findOpponentResultData.Value.playerId, SelectBattleScreen.BATTLE_TIME, OnBattleCreated);
	}

	void OnBattleCreated(bool res, MultiplayerBattleData battleData)
	{
		// Without multiplayer energy its recharge is offered and the fortress is back.
		waitingCreateBattle = false;
		if (res)
		{
			// Clearing before the battle makes the next opening search anew.
			ClearOpponentData();
			GameManager.Instance.StartBattle(battleData, GameMode.Multiplayer);
		}
		else
		{
			OnCloseClick(null);
			RechargeEnergyPopup.Show(null);
		}
	}

	void ClearOpponentData()
	{
		findOpponentResultData.Value = null;
	}

	void OnNextOpponentClick(GUI3DOnReleaseEvent evt)
	{
		// No new search while a battle is being created.
		if (!waitingCreateBattle)
		{
			FindOpponent();
		}
	}

	void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
		// Every close forgets the opponent, so reopening searches again.
		ClearOpponentData();
		GUI3DManager.Instance.ExecuteTransition(SHOW_FORTRESS_TRANSITION);
	}

	public void Update()
	{
		// The battle starts by itself when the countdown ends.
		if (findOpponentResultData.Value != null && !waitingFindOpponent)
		{
			float remaining = battleStartTime - Time.time;
			// Whole seconds rounded up: 12.4 left shows 13. Truncation toward zero keeps showing 1
			// until a full second past the deadline, then 0.
			battleStartsInTimeText.Text = Mathf.Max((int)remaining + 1, 0).ToString();
			// Each frame past the deadline calls OnFightClick again, and waitingCreateBattle stops
			// repeat requests while one runs.
			if (remaining <= 0)
			{
				OnFightClick(null);
			}
		}
	}

	void OnBoostClick(int slot) {
		// A boost is set while the countdown leaves time for it.
		float remaining = battleStartTime - Time.time;
		// For example, with 20 seconds left the boost screen opens with 15 seconds to auto-close.
		// At 5 seconds or less, clicks do nothing.
		if (findOpponentResultData.Value != null && remaining > ALLOW_BOOST_EDIT_TIME)
		{
			SelectBoostScreen.SetConfiguration(slot, remaining - ALLOW_BOOST_EDIT_TIME);
			GUI3DManager.Instance.ExecuteTransition(SHOW_SELECT_BOOST_TRANSITION);
		}
	}
}
