using UnityEngine;


public class SelectOpponentScreen : MonoBehaviour
{
	/// <summary>
	/// Seconds before the battle starts automatically.
	/// </summary>
	private const int BATTLE_START_TIME = 30;
	/// <summary>
	/// Margin kept for client-to-server delay before the battle start deadline.
	/// </summary>
	private const int CLIENT_TO_SERVER_TIME = 15;
	/// <summary>
	/// Boosts can only be edited while more than this many seconds remain.
	/// </summary>
	private const int ALLOW_BOOST_EDIT_TIME = 5;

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
	
	SessionVariable<FindOpponentResultData> findOpponentResultData;
	/// <summary>
	/// These flags stop double requests when the fight or next-opponent buttons are pressed
	/// quickly.
	/// </summary>
	bool waitingFindOpponent = false;
	bool waitingCreateBattle = false;
	
	float battleStartTime;
	bool playerHeroesShowFirstTime = true;
	
	/// <summary>
	/// Blocker opacity, faded in each frame rather than switched at once.
	/// </summary>
	float blockerVisibility = 0f;

	GUI3DPopup processingPopup = null;
	private static string mapId;

	/// <summary>
	/// This stays null until it is set, so it depends on setup before use.
	/// </summary>
	public static string GUI_NAME = null;
	
	/// <summary>
	/// The map id is static, so it must be set before this screen opens.
	/// </summary>
	public static void SetConfiguration(string mapId) {
	}

	public void Awake()
	{
	}

	private void OnInit(GUI3D g)
	{
	}
	
	void ShowPlayerStats()
	{
	}
	
	void FindOpponent()
	{
	}
	
	void OnFindOpponentResult(bool res, FindOpponentResultData findOpponentResultData)
	{
	}
	
	void HideEnemySquad()
	{
	}
	
	void ShowEnemySquad(bool run)
	{
	}
	
	void ShowPlayerBoosts() {
	}
	
	void ShowPlayerSquad()
	{
	}
	
	void PlaySquadAimAnimation()
	{
	}
	
	void StopSquadAimAnimation()
	{
	}

	void OnFightClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnEnergyConsumptionPlayed()
	{
	}

	void OnBattleCreated(bool res, MultiplayerBattleData battleData)
	{
	}

	void ClearOpponentData()
	{
	}

	void OnNextOpponentClick(GUI3DOnReleaseEvent evt)
	{
	}

	void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
	}

	public void Update()
	{
	}

	void OnBoostClick(int slot) {
	}
}
