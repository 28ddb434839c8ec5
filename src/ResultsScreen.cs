using UnityEngine;
using System;

using Random = UnityEngine.Random;
using System.Collections.Generic;

/// <summary>
/// End-of-battle screen. It moves through the ResultScreenState states: intro, unlocked hero, loot,
/// heroes, hint, epilogue and menu.
/// </summary>
public class ResultsScreen : SimulationGUIObject
{
	public const string GUI_NAME = "ResultScreen";

	public GUI3D gui3d;

	//intro
	public GUI3DTransition introTransition;
	/// <summary>
	/// Set by the intro transition end event, and the state machine waits on it.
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
	/// <summary>
	/// Extra prize slots. Icons that are not used stay hidden, and only visible ones are laid out.
	/// </summary>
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
	/// <summary>
	/// This field name is used as it stands, and scene references depend on it.
	/// </summary>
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
	
	ResultScreenState state;
	/// <summary>
	/// Time spent in the current state, reset by SwitchToState.
	/// </summary>
	float stateTime;
	float transitionEndedTime;

	BattleData battleData = null;
	PrizeData[] battlePrizesData = null;
	PrizeData unlockedPrizeData;
	string unlockedHeroId;
	/// <summary>
	/// The waiting flags block repeated menu clicks while a server request or a popup is still
	/// pending.
	/// </summary>
	bool waitingCreateBattle;
	bool waitingRechargeHeroes;
	bool waitingBuyResources;

	/// <summary>
	/// Set while a tutorial has taken control, and cleared by ResumeAfterTutorial.
	/// </summary>
	bool waitingInputAfterTutorial;

	/// <summary>
	/// Filled each time the loot is shown, so only icons that appear take up layout space.
	/// </summary>
	List<ResultsScreenLootIcon> visibleLootIconsToPosition = new List<ResultsScreenLootIcon>();

	/// <summary>
	/// Static, so the list is shared by every instance and survives between screens.
	/// </summary>
	static List<BuildingData> newAvailableBuildingsUpgrades = new List<BuildingData>();

	public override void Awake()
	{
	}

	void OnInit(GUI3D g)
	{
	}

	void UpdateMenu()
	{
	}

	void UpdateData()
	{
	}

	void UpdateProgressBarColors(GUI3DProgressBar bar, bool mastered)
	{
	}

	void UpdateSinglePlayerProgressBar()
	{
	}

	void OnPrizePopupClose(GUI3DPopup popup, GUI3DPopupManager.PopupResult positive)
	{
	}

	/// <summary>
	/// Every state change must go through here so that stateTime is reset.
	/// </summary>
	void SwitchToState(ResultScreenState state)
	{
	}
	
	public void Update()
	{
	}

	public void ResumeAfterTutorial()
	{
	}

	/// <summary>
	/// The flag chooses between the end-of-campaign menu options and the usual next-battle options.
	/// </summary>
	void TryShowMenu(bool isLastCampaignBattleWon)
	{
	}
	
	void OnIntroTransitionEndedEvent(GUI3DOnTransitionEndEvent evt)
	{
	}
	
	void ShowHeroes()
	{
	}

	void OnMenuFortressClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuRetrySinglePlayerClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuNewMultiplayerBattleClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnEpilogueContinueClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnUnlockedContinueClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuReplayClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuNextSinglePlayerBattleClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuReplaySinglePlayerBattleClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuNextQuestArenaClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuRetryQuestArenaClick(GUI3DOnReleaseEvent evt)
	{
	}

    void OnMenuGuildWarMapClick(GUI3DOnReleaseEvent evt)
    {
    }

	void OnMenuMapClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnMenuFullMapClick(GUI3DOnReleaseEvent evt)
	{
	}

	void RetrySinglePlayer()
	{
	}
	
	void OnSinglePlayerBattleCreated(bool res, SinglePlayerBattleData battleData)
	{
	}

	void RetryQuestArena()
	{
	}
	
	void OnQuestArenaBattleCreated(bool res, QuestArenaBattleData battleData)
	{
	}

	/// <summary>
	/// This method name is used as it stands.
	/// </summary>
	void NewMultiplayerBattlle()
	{
	}

	void OnLowEnergyPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}

	void OnBuyResourcesPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}

	void UpdateHint()
	{
	}

	/// <summary>
	/// Left empty on purpose, since closing this popup needs no further step.
	/// </summary>
	void OnSageConfirmPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult positive) {}
}
