using UnityEngine;

/// <summary>
/// The game's start component: creates the scene's singletons, reads the master lists, shows the login
/// screen and keeps the session (the login data and the game state) once logged in.
/// </summary>
public class GameManager : MonoBehaviorSingleton<GameManager>
{
	private const string GUI_MANAGER_PREFAB = "GUI/GUI3DManager";
	private const string SHOW_FORTRESS_TRANSITION = "ShowFortress";

	private LoginData loginData;
	private GameState state;

	public LoginData LoginData
	{
		get { return loginData; }
	}

	public GameState State
	{
		get { return state; }
	}

	protected override void Initialize()
	{
		state = GameState.LoadingGame;
		new GameObject("GameServer").AddComponent<GameServer>();
		new GameObject("SimulationView").AddComponent<SimulationView>();
		GUI3DManager.GUIPrefabsDir = "GUI/Screens";
		GUI3DManager.PopupsPrefabsDir = "GUI/Popups";
		Instantiate(Resources.Load(GUI_MANAGER_PREFAB));
		ReadMasterLists();
	}

	/// <summary>
	/// The requests go out in one batch and are answered in order, so the last answer shows the login.
	/// </summary>
	private void ReadMasterLists()
	{
		GameServer server = GameServer.Instance;
		server.ReadBattleConstantsMasterList(OnMasterListRead);
		server.ReadGameConstantsMasterList(OnMasterListRead);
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
		LoginScreen.HideGUI();
		state = GameState.Fortress;
		GUI3DManager.Instance.ExecuteTransition(SHOW_FORTRESS_TRANSITION);
	}
}
