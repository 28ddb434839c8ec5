/*
 * Drives the screen after a battle. It shows a victory or defeat header, the gold won, another
 * prize, the heroes' XP and multiplayer honor, then a menu whose buttons fit the battle's kind.
 * OnGui3dInit loads the battle and prizes from GameManager and enters the Intro state. Update then
 * steps a small state machine, and popups move it on through their close callbacks. Menu buttons
 * create a new battle on the server, replay the last one or leave for the fortress. A
 * waitingCreateBattle flag keeps one battle request running at a time. A failed request opens the
 * energy recharge popup, and a Positive close retries.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;
using System.Collections.Generic;

public class ResultsScreen : SimulationGUIObject
{
	public const string GUI_NAME = "ResultScreen";
	private const string SHOW_SELECT_OPPONENT_TRANSITION = "ShowSelectOpponent";

	public GUI3D gui3d;

	//intro
	public GUI3DTransition introTransition;
	/// <summary>
	/// Set by the intro transition's end event; Update waits on it to leave the Intro state.
	/// </summary>
	bool introTransitionEnded = false;

	//unlocked hero
	public GUI3DTransition heroUnlockedTransition;
	public AvatarGUI heroUnlockedGUI;
	public GUI3DButton heroUnlockedContinueButton;

	//prize
	public GUI3DTransition lootTransition;
	public ResultsScreenLootIcon battlePointsLoot;
	public ResultsScreenLootIcon gemsLoot;
	public ResultsScreenLootIcon goldLoot;
	public GameObject goldLootTreasuryFull;
	public ResultsScreenLootIcon[] prizesLoot;
	
	//heroes
	public GUI3DTransition avatarsTransition;
	public ResultScreenAvatarGUI[] avatars;

	//hint
	public GUI3DTransition hintTransition;
	public GUI3DText hintText;
	public GUI3DObject hintIcon;

	//common header
	public GameObject headerVictoryContainer;
	public GameObject headerDefeatContainer;
	public GUI3DTransition tapToContinueTransition;
	public GUI3DText tapToContinueText;

	//epilogue
	public GUI3DTransition epilogueTransition;
	public GUI3DButton epilogueContinueButtion;
	public GUI3DText epilogueText;
	public EnergyProgressBar epilogueSinglePlayerEnergy;
	public EnergyProgressBar epilogueMultiplayerEnergy;

	//menu
	public GUI3DTransition menuTransition;
	public GUI3DButton menuNewMultiplayerBattleButton;
	public GUI3DText menuNewDuelCostText;
	public GUI3DButton menuFortressButton;

	public GUI3DButton menuMapButton;
	public GUI3DButton menuFullMapButton;
	public GUI3DButton menuNextSinglePlayerBattleButton;
	public GUI3DButton menuReplayButton;
	public GUI3DButton menuRetrySingleplayerButton;

	public GUI3DButton menuRetryQuestArenaButton;
	public GUI3DButton menuNextQuestArenaBattleButton;
    
    public GUI3DButton menuGuildWarpMapButton;

	public GameObject menuMessageContainer;
	public GUI3DText menuMessageText;
	public GUI3DText menuSinglePlayerMasteryText;
	public GUI3DLayout menuLayout;
	
	public GUI3DObject resultsBackFrame;
	public GameObject processingIcon;

	public GameObject singlePlayerProgressContainer;
    public GUI3DProgressBar singlePlayerProgress;
	public GUI3DText singlePlayerProgressText;

	float showTime;
	
	/// <summary>
	/// Current step of the results sequence; SwitchToState changes it and also resets stateTime.
	/// </summary>
	ResultScreenState state;
	/// <summary>
	/// Seconds since the last state switch, added each frame in Update; PreMenu waits for it to
	/// reach 1.
	/// </summary>
	float stateTime;
	float transitionEndedTime;

	BattleData battleData = null;
	PrizeData[] battlePrizesData = null;
	PrizeData unlockedPrizeData;
	string unlockedHeroId;
	/// <summary>
	/// True while a battle creation request is pending, so extra clicks before the answer send
	/// nothing.
	/// </summary>
	bool waitingCreateBattle;
	bool waitingRechargeHeroes;
	bool waitingBuyResources;

	/// <summary>
	/// True while a tutorial has taken over the PreMenu step; ResumeAfterTutorial clears it and
	/// shows the menu.
	/// </summary>
	bool waitingInputAfterTutorial;

	List<ResultsScreenLootIcon> visibleLootIconsToPosition = new List<ResultsScreenLootIcon>();

	static List<BuildingData> newAvailableBuildingsUpgrades = new List<BuildingData>();

	/// <summary>
	/// Listeners are added once per object. UpdateMenu later shows or hides the menu buttons for
	/// each battle.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		introTransition.AddEventListener<GUI3DOnTransitionEndEvent>(OnIntroTransitionEndedEvent);
		epilogueContinueButtion.AddEventListener<GUI3DOnReleaseEvent>(OnEpilogueContinueClick);
		menuFortressButton.AddEventListener<GUI3DOnReleaseEvent>(OnMenuFortressClick);
		menuRetrySingleplayerButton.AddEventListener<GUI3DOnReleaseEvent>(OnMenuRetrySinglePlayerClick);
		menuNextSinglePlayerBattleButton.AddEventListener<GUI3DOnReleaseEvent>(OnMenuNextSinglePlayerBattleClick);
		menuReplayButton.AddEventListener<GUI3DOnReleaseEvent>(OnMenuReplayClick);
		menuRetryQuestArenaButton.AddEventListener<GUI3DOnReleaseEvent>(OnMenuRetryQuestArenaClick);
		menuNextQuestArenaBattleButton.AddEventListener<GUI3DOnReleaseEvent>(OnMenuNextQuestArenaClick);
		menuNewMultiplayerBattleButton.AddEventListener<GUI3DOnReleaseEvent>(OnMenuNewMultiplayerBattleClick);
		menuGuildWarpMapButton.AddEventListener<GUI3DOnReleaseEvent>(OnMenuGuildWarMapClick);
	}

	/// <summary>
	/// Runs each time the screen opens. The battle data is reloaded first because every later step
	/// reads it. The intro flag is reset before the transition starts, so only this run's end event
	/// can set it.
	/// </summary>
	void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		showTime = Time.time;
		UpdateData();
		introTransitionEnded = false;
		SwitchToState(ResultScreenState.Intro);
		introTransition.StartTransition();
	}

	/// <summary>
	/// Shows only the buttons that fit the battle's kind and result. A won quest battle shows Next
	/// and hides Retry. A lost campaign battle shows Retry but not Next.
	/// </summary>
	void UpdateMenu()
	{
		// A campaign battle can be tried again, and the next one played after a win.
		bool singlePlayer = battleData is SinglePlayerBattleData;
		bool won = battleData.result.result == BattleResultDataType.PlayerWon;
		menuRetrySingleplayerButton.gameObject.SetActive(singlePlayer);
		menuNextSinglePlayerBattleButton.gameObject.SetActive(singlePlayer && won);
		// Replay needs the recorded user events, so the button is hidden when there are none.
		menuReplayButton.gameObject.SetActive(battleData.userEvents != null);
		// A quest battle lost can be tried again, and the next tier is offered after a win.
		bool questArena = battleData is QuestArenaBattleData;
		menuRetryQuestArenaButton.gameObject.SetActive(questArena && !won);
		menuNextQuestArenaBattleButton.gameObject.SetActive(questArena && won);
		menuNewMultiplayerBattleButton.gameObject.SetActive(battleData is MultiplayerBattleData);
		menuGuildWarpMapButton.gameObject.SetActive(battleData is GuildBattleData);
		menuNewDuelCostText.Text = GameManager.Instance.LoginData.playerData.SelectOpponentCost.ToString();
	}

	/// <summary>
	/// The header shows victory only for a PlayerWon result; any other result shows defeat.
	/// </summary>
	void UpdateData()
	{
		battleData = GameManager.Instance.BattleData;
		battlePrizesData = GameManager.Instance.BattlePrizes;
		bool won = battleData.result.result == BattleResultDataType.PlayerWon;
		headerVictoryContainer.SetActive(won);
		headerDefeatContainer.SetActive(!won);
		UpdateSinglePlayerProgressBar();
	}

	void UpdateProgressBarColors(GUI3DProgressBar bar, bool mastered)
	{
	}

	/// <summary>
	/// Shown only for campaign battles. The text is the player's win count for that battle, and the
	/// bar is full once it has been won at least once. For example, 3 wins show "3" with a full
	/// bar, and 0 wins show an empty bar.
	/// </summary>
	void UpdateSinglePlayerProgressBar()
	{
		SinglePlayerBattleData singlePlayerData = battleData as SinglePlayerBattleData;
		singlePlayerProgressContainer.SetActive(singlePlayerData != null);
		if (singlePlayerData != null)
		{
			int wonCount = GameManager.Instance.LoginData.playerData.SinglePlayerProgress.GetWonCount(singlePlayerData.singlePlayerId);
			singlePlayerProgressText.Text = wonCount.ToString();
			singlePlayerProgress.Progress = (wonCount > 0) ? 1 : 0;
		}
	}

	/// <summary>
	/// Any close of the prize popup, whatever its result, continues to the heroes.
	/// </summary>
	void OnPrizePopupClose(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
		SwitchToState(ResultScreenState.ShowHeroes);
	}

	/// <summary>
	/// Every state change goes through here, so stateTime always restarts from 0.
	/// </summary>
	void SwitchToState(ResultScreenState state)
	{
		this.state = state;
		stateTime = 0;
	}
	
	public void Update()
	{
		// Intro, the gold won, the other prizes one popup each, the heroes' XP, then the menu.
		stateTime += Time.deltaTime;
		switch (state)
		{
			case ResultScreenState.Intro:
				if (introTransitionEnded)
				{
					SwitchToState(ResultScreenState.Gold);
				}
				break;
			case ResultScreenState.Gold:
				// Takes the first gold prize. With no prize list or no gold prize the icon gets 0,
				// and its transition is not started.
				PrizeData gold = (battlePrizesData == null) ? null : System.Array.Find(battlePrizesData, prize => prize.PrizeType == PrizeType.Gold);
				goldLoot.ShowAmount((gold == null) ? 0 : gold.Amount);
				if (gold != null)
				{
					goldLoot.StartTransition();
				}
				// Gold is handled in a single frame; the next frame looks at the other prizes.
				SwitchToState(ResultScreenState.Prize);
				break;
			case ResultScreenState.Prize:
				// Takes the first prize that is not gold; closing its popup moves on to
				// ShowHeroes.
				PrizeData other = (battlePrizesData == null) ? null : System.Array.Find(battlePrizesData, prize => prize.PrizeType != PrizeType.Gold);
				if (other != null)
				{
					// A quest battle's popup carries the quest template's name; every other kind
					// uses the campaign popup.
					if (battleData is QuestArenaBattleData)
					{
						PrizePopup.ShowQuestPrizePopup(other, OnPrizePopupClose, ((QuestArenaBattleData)battleData).template.Name);
					}
					else
					{
						PrizePopup.ShowCampaignPrizePopup(other, OnPrizePopupClose, 0);
					}
					TutorialManager.Raise(TutorialEventType.ResultUnlockedPrize, other.PrizeId);
					// Update has no case for UnlockedPrize, so the screen waits here until
					// OnPrizePopupClose.
					SwitchToState(ResultScreenState.UnlockedPrize);
				}
				else
				{
					SwitchToState(ResultScreenState.ShowHeroes);
				}
				break;
			case ResultScreenState.ShowHeroes:
				// The order matters. PreMenu is set first, then ShowHonorPoints may replace it
				// with HonorPoints for a multiplayer battle, and that state waits for the honor
				// popup to close.
				ShowHeroes();
				UpdateHint();
				SwitchToState(ResultScreenState.PreMenu);
				ShowHonorPoints();
				break;
			case ResultScreenState.PreMenu:
				// A tutorial that takes the results over shows the menu through ResumeAfterTutorial.
				if (stateTime >= 1 && !waitingInputAfterTutorial)
				{
					waitingInputAfterTutorial = TutorialManager.Raise(TutorialEventType.ResultPreMenu, null).overrideDefaultAction;
					if (!waitingInputAfterTutorial)
					{
						TryShowMenu(false);
					}
				}
				break;
		}
	}

	/// <summary>
	/// A multiplayer battle shows the honor it moved before the menu.
	/// </summary>
	void ShowHonorPoints()
	{
		// Other battle kinds leave the state at PreMenu, as the caller set it.
		MultiplayerBattleData multiplayerData = battleData as MultiplayerBattleData;
		if (multiplayerData != null)
		{
			SwitchToState(ResultScreenState.HonorPoints);
			// Passes the honor stored in the battle data, the player's current honor and whether
			// the player won. Closing the popup returns to PreMenu.
			HonorProgressPopup.Show(multiplayerData.playerHonorPoints, GameManager.Instance.LoginData.playerData.HonorPoints, OnHonorProgressPopupClose, false, multiplayerData.result.result == BattleResultDataType.PlayerWon);
		}
	}

	void OnHonorProgressPopupClose(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
		SwitchToState(ResultScreenState.PreMenu);
	}

	/// <summary>
	/// Does nothing unless the screen is waiting on a tutorial, so an extra call cannot show the
	/// menu twice.
	/// </summary>
	public void ResumeAfterTutorial()
	{
		if (waitingInputAfterTutorial)
		{
			waitingInputAfterTutorial = false;
			TryShowMenu(false);
		}
	}

	/// <summary>
	/// Enters Menu, which Update does not handle, so the sequence stops here. The menu transition
	/// then plays with the buttons set for this battle.
	/// </summary>
	void TryShowMenu(bool isLastCampaignBattleWon)
	{
		SwitchToState(ResultScreenState.Menu);
		menuTransition.StartTransition();
		UpdateMenu();
	}
	
	void OnIntroTransitionEndedEvent(GUI3DOnTransitionEndEvent evt)
	{
		introTransitionEnded = true;
	}
	
	void ShowHeroes()
	{
		// The deployed heroes with the XP the battle gave each.
		SquadData squad = battleData.playerSquadData;
		bool won = battleData.result.result == BattleResultDataType.PlayerWon;
		for (int i = 0; i < avatars.Length; i++)
		{
			// GUIs beyond the deployed hero count are hidden. Deployed heroes beyond the number of
			// GUIs get no GUI.
			if (i < squad.DeployHeroesIds.Count)
			{
				HeroData hero = squad.Heroes.Find(h => h.Id == squad.DeployHeroesIds[i]);
				// A hero counts as alive only if the result lists its id, so a null list makes
				// every hero dead.
				bool alive = battleData.result.playerHeroesAliveIds != null && battleData.result.playerHeroesAliveIds.Contains(hero.Id);
				// XP comes from PlayerData.GetBattleXp with the win and survival flags; gold is
				// passed as 0.
				avatars[i].SetHero(hero, PlayerData.GetBattleXp(hero, won, alive), 0, alive);
			}
			else
			{
				avatars[i].Hide();
			}
		}
	}

	/// <summary>
	/// After a quest battle the fortress goes on to the quest's arena, which shows the battle if it was won.
	/// </summary>
	void OnMenuFortressClick(GUI3DOnReleaseEvent evt)
	{
		GameManager.Instance.ShowFortress();
		if (battleData is QuestArenaBattleData)
		{
			((QuestArenaBattleData)battleData).template.GoQuestScreen(battleData.result.result == BattleResultDataType.PlayerWon);
		}
	}

	void OnMenuRetrySinglePlayerClick(GUI3DOnReleaseEvent evt)
	{
		RetrySinglePlayer();
	}

	void OnMenuNewMultiplayerBattleClick(GUI3DOnReleaseEvent evt)
	{
		NewMultiplayerBattle();
	}

	void OnEpilogueContinueClick(GUI3DOnReleaseEvent evt)
	{
		TryShowMenu(true);
	}

	void OnUnlockedContinueClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuReplayClick(GUI3DOnReleaseEvent evt)
	{
		// Replays the same battle data in the replay mode that matches its type. A battle that is
		// not campaign, quest or guild replays as multiplayer.
		GameManager.Instance.StartBattle(battleData, (battleData is SinglePlayerBattleData) ? GameMode.ReplaySinglePlayer : (battleData is QuestArenaBattleData) ? GameMode.ReplayQuestArena : (battleData is GuildBattleData) ? GameMode.ReplayGuild : GameMode.ReplayMultiplayer);
	}

	void OnMenuNextSinglePlayerBattleClick(GUI3DOnReleaseEvent evt)
	{
		// Asks the campaign progress for the next entry, then creates it the same way a retry
		// does.
		CreateSinglePlayerBattle(GameManager.Instance.LoginData.playerData.SinglePlayerProgress.GetNextBattle());
	}

	void OnMenuReplaySinglePlayerBattleClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuNextQuestArenaClick(GUI3DOnReleaseEvent evt)
	{
		// Next and Retry send the same request for the player's active quest.
		RetryQuestArena();
	}

	void OnMenuRetryQuestArenaClick(GUI3DOnReleaseEvent evt)
	{
		RetryQuestArena();
	}

    void OnMenuGuildWarMapClick(GUI3DOnReleaseEvent evt)
    {
        // Returns to the fortress, then runs the guild heroes transition and the guild war
        // transition in that order.
        GameManager.Instance.ShowFortress();
        GUI3DManager.Instance.ExecuteTransition("ShowHeroesGuild", true);
        GUI3DManager.Instance.ExecuteTransition("ShowGuildWar", true);
    }

	void OnMenuMapClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuFullMapClick(GUI3DOnReleaseEvent evt)
	{
	}

	/// <summary>
	/// The new battle reuses the last battle's battleTime. A call made while another request is
	/// pending is ignored, and the creation callbacks clear the flag.
	/// </summary>
	void CreateSinglePlayerBattle(SinglePlayerEntry entry)
	{
		if (!waitingCreateBattle)
		{
			waitingCreateBattle = true;
			GameServer.Instance.CreateSinglePlayerBattle(entry, battleData.battleTime, OnSinglePlayerBattleCreated);
		}
	}

	void RetrySinglePlayer()
	{
		// Looks up the campaign entry of the battle just played by its id.
		CreateSinglePlayerBattle(SinglePlayerMasterList.Instance.GetEntry(((SinglePlayerBattleData)battleData).singlePlayerId));
	}
	
	void OnSinglePlayerBattleCreated(bool res, SinglePlayerBattleData battleData)
	{
		// Without energy the recharge is offered, and a recharge tries again.
		waitingCreateBattle = false;
		if (res)
		{
			GameManager.Instance.StartBattle(battleData, GameMode.SinglePlayer);
		}
		else
		{
			RechargeEnergyPopup.Show(OnLowEnergyPopupClosed);
		}
	}

	/// <summary>
	/// The backend gives the quest's battle at the player's progress: the same tier after a loss, the
	/// next one after a win.
	/// </summary>
	void RetryQuestArena()
	{
		if (!waitingCreateBattle)
		{
			waitingCreateBattle = true;
			GameServer.Instance.CreateQuestArenaBattle(GameManager.Instance.LoginData.activeQuest, battleData.battleTime, OnQuestArenaBattleCreated);
		}
	}
	
	/// <summary>
	/// The quest version of OnSinglePlayerBattleCreated: on failure the recharge popup is offered,
	/// and a Positive close retries.
	/// </summary>
	void OnQuestArenaBattleCreated(bool res, QuestArenaBattleData battleData)
	{
		waitingCreateBattle = false;
		if (res)
		{
			GameManager.Instance.StartBattle(battleData, GameMode.QuestArena);
		}
		else
		{
			RechargeEnergyPopup.Show(OnLowEnergyPopupClosed);
		}
	}

	void NewMultiplayerBattle()
	{
		// Another opponent on the same map.
		SelectOpponentScreen.SetConfiguration(((MultiplayerBattleData)battleData).mapId);
		GUI3DManager.Instance.ExecuteTransition(SHOW_SELECT_OPPONENT_TRANSITION);
	}

	/// <summary>
	/// A Positive close means the recharge succeeded. It retries the quest battle after a quest
	/// result and the finished campaign battle's entry otherwise. A Negative close leaves the menu
	/// as it is.
	/// </summary>
	void OnLowEnergyPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
		if (result == GUI3DPopupManager.PopupResult.Positive && battleData is QuestArenaBattleData)
		{
			RetryQuestArena();
		}
		else if (result == GUI3DPopupManager.PopupResult.Positive)
		{
			RetrySinglePlayer();
		}
	}

	void OnBuyResourcesPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}

	void UpdateHint()
	{
		// The hint's locale id depends on the result alone.
		hintText.SetLocaleId((battleData.result.result == BattleResultDataType.PlayerWon) ? "RESULT_HINT_WON" : "RESULT_HINT_LOST");
	}

	void OnSageConfirmPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result) {}
}
