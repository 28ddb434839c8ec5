using UnityEngine;

/// <summary>
/// The game's start component: creates the scene's singletons, reads the master lists, shows the login
/// screen, keeps the session (the login data and the game state) once logged in, and plays battles.
/// </summary>
public class GameManager : MonoBehaviorSingleton<GameManager>
{
	private const string GUI_MANAGER_PREFAB = "GUI/GUI3DManager";
	private const string SHOW_FORTRESS_TRANSITION = "ShowFortress";
	private const string MAPS_DIR = "Maps/";
	private const string SHOW_HUD_TRANSITION = "ShowHud";
	private const string SHOW_RESULTS_TRANSITION = "ShowResults";

	private LoginData loginData;
	private GameState state;
	private BattleData battleData;
	private GameMode gameMode;
	private WorldMap worldMap;
	private PopupPriorityQueue popupQueue;
	private PrizeData[] battlePrizes;
	private LocalNotificationScheduler notificationScheduler;

	public LoginData LoginData
	{
		get { return loginData; }
	}

	public GameState State
	{
		get { return state; }
	}

	public BattleData BattleData
	{
		get { return battleData; }
	}

	public GameMode GameMode
	{
		get { return gameMode; }
	}

	public PopupPriorityQueue PopupQueue
	{
		get { return popupQueue; }
	}

	/// <summary>
	/// The prizes the last battle won, when its kind gives any.
	/// </summary>
	public PrizeData[] BattlePrizes
	{
		get { return battlePrizes; }
	}

	public bool IsReplay
	{
		get { return gameMode == GameMode.ReplaySinglePlayer || gameMode == GameMode.ReplayMultiplayer || gameMode == GameMode.ReplayMultiplayerCheat || gameMode == GameMode.ReplayQuestArena || gameMode == GameMode.ReplayGuild; }
	}

	protected override void Initialize()
	{
		state = GameState.LoadingGame;
		GameObject serverObject = new GameObject("GameServer");
		serverObject.SetActive(false);
		serverObject.AddComponent<GameServer>().clientProtocolType = BlackLordInfo.LocalBackendAddress == null ? GameServerClientProtocolType.Dummy : GameServerClientProtocolType.BlackLord;
		serverObject.SetActive(true);
		new GameObject("SimulationView").AddComponent<SimulationView>();
		new GameObject("CameraDirector").AddComponent<CameraDirector>();
		new GameObject("QualityManager").AddComponent<QualityManager>();
		new GameObject("LightingManager").AddComponent<LightingManager>();
		new GameObject("BlackLordInfo").AddComponent<BlackLordInfo>();
		new GameObject("GamePlatform").AddComponent<GamePlatform>();
		new GameObject("UserIdleDetector").AddComponent<UserIdleDetector>();
		new GameObject("GuildWarStateUpdater").AddComponent<GuildWarStateUpdater>();
		notificationScheduler = new LocalNotificationScheduler(new LocalNotifications(), new LocalNotificationBuilding(), new LocalNotificationEnergy(), new LocalNotificationFrozenHero(), new LocalNotificationMines());
		GUI3DManager.GUIPrefabsDir = "GUI/Screens";
		GUI3DManager.PopupsPrefabsDir = "GUI/Popups";
		Instantiate(Resources.Load(GUI_MANAGER_PREFAB));
		new GameObject("TutorialManager").AddComponent<TutorialManager>();
		ReadMasterLists();
	}

	/// <summary>
	/// The requests go out in one batch and are answered in order, so the last answer shows the login.
	/// </summary>
	private void ReadMasterLists()
	{
		GameServer server = GameServer.Instance;
		server.ReadBattleConstantsMasterList(OnMasterListRead);
		server.ReadGameConstantsMasterList((ok, constants) =>
		{
			OnMasterListRead(ok, constants);
			if (ok)
			{
				foreach (ConstantEntry constant in constants.GetEntries())
					GameConstants.SetValue(constant.Id, constant.Value);
			}
		});
		server.ReadSkillsMasterList(OnMasterListRead);
		server.ReadProjectilesMasterList(OnMasterListRead);
		server.ReadAvatarsMasterList(OnMasterListRead);
		server.ReadAvatarsLevelsMasterList(OnMasterListRead);
		server.ReadAvatarsViewsMasterList(OnMasterListRead);
		server.ReadWeaponsMasterList(OnMasterListRead);
		server.ReadWeaponsLevelsMasterList(OnMasterListRead);
		server.ReadWeaponsViewsMasterList(OnMasterListRead);
		server.ReadAvatarsLevelsParametersMasterList(OnMasterListRead);
		server.ReadSinglePlayerMasterList(OnMasterListRead);
		server.ReadSinglePlayerEventsMasterList(OnMasterListRead);
		server.ReadBuildingsMasterList(OnMasterListRead);
		server.ReadBuildingsLevelsMasterList(OnMasterListRead);
		server.ReadGearsMasterList(OnMasterListRead);
		server.ReadBoostsMasterList(OnMasterListRead);
		server.ReadHeroNamesMasterList(OnMasterListRead);
		server.ReadResourcesMasterList(OnMasterListRead);
		server.ReadTutorialStepsMasterList(OnMasterListRead);
		server.ReadShopMasterList(OnMasterListRead);
		server.ReadTransmutationPrizesMasterList(OnMasterListRead);
		server.ReadShopMarketMasterList(OnMasterListRead);
		server.ReadGuildShopMasterList(OnMasterListRead);
		server.ReadCampaignsMasterList(OnMasterListRead);
		server.ReadMapNodeMasterList(OnMasterListRead);
		server.ReadMultiPlayerPrizesMasterList(OnMasterListRead);
		server.ReadAvatarCombinationMasterList(OnMasterListRead);
		server.ReadAchievementsMasterList(OnMasterListRead);
		server.ReadGuildUpgradeMasterList(OnLastMasterListRead);
	}

	private void OnMasterListRead<T>(bool ok, T masterList)
	{
		if (!ok)
		{
			state = GameState.ServerError;
		}
	}

	private void OnLastMasterListRead(bool ok, GuildUpgradeMasterList masterList)
	{
		OnMasterListRead(ok, masterList);
		if (state == GameState.LoadingGame)
		{
			LoginScreen.ShowGUI();
		}
	}

	/// <summary>
	/// Login's answer: the session is kept and the fortress shown; a refused login leaves the login screen.
	/// </summary>
	public void OnLogin(bool ok, LoginData data)
	{
		if (!ok)
		{
			state = GameState.LoginFailed;
			return;
		}
		loginData = data;
		popupQueue = new PopupPriorityQueue();
		foreach (FortressPopupProvider provider in new FortressPopupProvider[] { new NewQuestAvailablePopupProvider(), new NewGuildWarStartedPopupProvider(),
			new NewSpecialOffersPopupProvider(), new NewBuildingUpgradeAvailablePopupProvider(), new GuildUpdatesPopupProvider(),
			new NewBattlesPopupProvider(), new NewVaultsAvailablePopupProvider(), new FrozenHeroAvailablePopupProvider() })
		{
			popupQueue.Add(provider);
		}
		LoginScreen.HideGUI();
		ShowFortress();
	}

	public void ShowFortress()
	{
		state = GameState.Fortress;
		GUI3DManager.Instance.ExecuteTransition(SHOW_FORTRESS_TRANSITION);
		GamePlatform.Instance.UpdateHonorPoints();
	}

	/// <summary>
	/// Unity's call when the game goes to the background and comes back: a logged-in session leaves its
	/// reminders with the device, and takes them back on return.
	/// </summary>
	public void OnApplicationPause(bool pausing)
	{
		if (!pausing)
		{
			notificationScheduler.Clear();
		}
		else if (loginData != null)
		{
			notificationScheduler.Schedule();
		}
	}

	/// <summary>
	/// Plays a battle that a screen created, or in a replay mode one whose user events are given: its
	/// map is loaded on the next frame.
	/// </summary>
	public void StartBattle(BattleData battleData, GameMode gameMode)
	{
		this.battleData = battleData;
		this.gameMode = gameMode;
		state = GameState.LoadingLevel;
		if (!IsReplay)
		{
			GameEventTracker.ReportBattleStarted(battleData);
		}
	}

	/// <summary>
	/// In the fortress the popup queue picks the popups to show; a battle is loaded, played and ended.
	/// </summary>
	public void Update()
	{
		if (state == GameState.Fortress)
		{
			popupQueue.TryEvaluate();
		}
		else if (state == GameState.LoadingLevel)
		{
			worldMap = ((GameObject)Instantiate(Resources.Load(MAPS_DIR + GetMapId(battleData)))).GetComponent<WorldMap>();
			GUI3DManager.Instance.ExecuteTransition(SHOW_HUD_TRANSITION);
			SimulationView.Instance.InitSimulation(battleData, worldMap, battleData.seed, true);
			state = GameState.PlayingLevel;
		}
		else if (state == GameState.PlayingLevel)
		{
			SimulationView.Instance.UpdateSimulation();
			BattleEndStats endStats = SimulationView.Instance.BattleSimulation.EndStats;
			if (endStats != null)
			{
				EndBattle(CreateResult(endStats));
			}
		}
	}

	/// <summary>
	/// Quitting ends the battle at once as the player's surrender.
	/// </summary>
	public void QuitBattle()
	{
		BattleResultData result = new BattleResultData();
		result.result = BattleResultDataType.PlayerSurrender;
		result.playerHeroesAliveIds = SimulationView.Instance.BattleSimulation.Simulation.GetManager<BattleTeamManager>(AvatarTeam.Player).GetEndStats().HeroesAliveId;
		EndBattle(result);
	}

	private void EndBattle(BattleResultData result)
	{
		state = GameState.PlayingLevelEnd;
		battleData.result = result;
		battleData.userEvents = SimulationView.Instance.BattleSimulation.Simulation.GetManager<BattleUserEventsManager>().UserEvents;
		UpdateBattleResult(battleData.userEvents);
	}

	private static string GetMapId(BattleData battleData)
	{
		if (battleData is MultiplayerBattleData)
			return ((MultiplayerBattleData)battleData).mapId;
		if (battleData is GuildBattleData)
			return ((GuildBattleData)battleData).mapId;
		if (battleData is QuestArenaBattleData)
			return ((QuestArenaBattleData)battleData).template.ArenaMapId;
		return SinglePlayerMasterList.Instance.GetEntry(((SinglePlayerBattleData)battleData).singlePlayerId).MapId;
	}

	private static BattleResultData CreateResult(BattleEndStats endStats)
	{
		BattleResultData result = new BattleResultData();
		result.result = (endStats.WinningTeam == AvatarTeam.Player) ? BattleResultDataType.PlayerWon : (endStats.WinningTeam == AvatarTeam.Enemy) ? BattleResultDataType.EnemyWon : BattleResultDataType.Tie;
		result.playerHeroesAliveIds = endStats.PlayerStats.HeroesAliveId;
		result.playerHeroesAliveHealth = endStats.PlayerStats.HeroesAliveHealth.ConvertAll(health => health.ToInt());
		result.playerKilledEnemiesById = endStats.PlayerStats.KilledEnemiesById;
		result.enemyHeroesAliveIds = endStats.EnemyStats.HeroesAliveId;
		result.enemyHeroesAliveHealth = endStats.EnemyStats.HeroesAliveHealth.ConvertAll(health => health.ToInt());
		result.enemyKilledEnemiesById = endStats.EnemyStats.KilledEnemiesById;
		return result;
	}

	/// <summary>
	/// Each kind of battle reports its result through its own request; a replay reports none.
	/// </summary>
	private void UpdateBattleResult(BattleUserEventData[] userEvents)
	{
		GameServer server = GameServer.Instance;
		switch (gameMode)
		{
			case GameMode.Multiplayer:
				server.UpdateMultiplayerBattleResult((MultiplayerBattleData)battleData, userEvents, (ok, response) =>
				{
					battlePrizes = ok ? response.claimedPrizes : null;
					OnBattleResultUpdated(ok);
				});
				break;
			case GameMode.Guild:
				server.UpdateGuildBattleResult((GuildBattleData)battleData, userEvents, (ok, response) => OnBattleResultUpdated(ok));
				break;
			case GameMode.QuestArena:
				server.UpdateQuestArenaBattleResult((QuestArenaBattleData)battleData, userEvents, (ok, response) =>
				{
					battlePrizes = ok ? response.prizes : null;
					OnBattleResultUpdated(ok);
				});
				break;
			case GameMode.SinglePlayer:
				server.UpdateSinglePlayerBattleResult(server.ServerTime, (SinglePlayerBattleData)battleData, userEvents, (ok, response) =>
				{
					battlePrizes = ok ? response.prizes : null;
					OnBattleResultUpdated(ok);
				});
				break;
			default:
				OnBattleResultUpdated(true);
				break;
		}
	}

	/// <summary>
	/// The battle is taken down, and the results screen shows what it gave; after a replay the
	/// fortress is back.
	/// </summary>
	private void OnBattleResultUpdated(bool ok)
	{
		SimulationView.Instance.DestroySimulation();
		Destroy(worldMap.gameObject);
		if (!ok)
		{
			state = GameState.ServerError;
		}
		else if (IsReplay)
		{
			ShowFortress();
		}
		else
		{
			state = GameState.PostEndGame;
			GUI3DManager.Instance.ExecuteTransition(SHOW_RESULTS_TRANSITION);
		}
	}
}
