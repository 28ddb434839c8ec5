using System.Collections.Generic;
using UnityEngine;

public class GuildSelectOpponentScreen : MonoBehaviour
{
	public static string GUI_NAME = "GuildSelectOpponent";

	/// <summary>
	/// Time values in seconds: the battle start countdown, the allowance for server round trip, and
	/// how long boosts stay editable.
	/// </summary>
	private const int BATTLE_START_TIME = 30;
	private const int CLIENT_TO_SERVER_TIME = 15;
	private const int ALLOW_BOOST_EDIT_TIME = 5;

	private GUI3D gui3d;

	public GUI3DObject blocker;

	public GUI3DButton nextOpponentButton;
	public GUI3DButton prevOpponentButton;

	public GUI3DButton fightButton;
	public GUI3DButton closeButton;

	public GUI3DText battleStartsInTimeText;
	public GUI3DText battleStartsInLabel;	

	public GUI3DText playerSquadName;
	public GUI3DText playerHonorPointsAmountText;
	public GUI3DText enemySquadName;
	public GUI3DText enemyHonorPoints;

	public SelectOpponentBoostGUI[] playerBoosts;
	public SelectOpponentAvatarGUI[] opponentHeroesGui;
	public SelectOpponentAvatarGUI[] playerHeroesGui;

	public Camera guiSpecialCamera;

	public GameObject processingIcon;


	/// <summary>
	/// waitingServer and waitingCreateBattle separate the opponent query from the battle creation
	/// request.
	/// </summary>
	private bool waitingServer;
	private bool waitingCreateBattle;
	/// <summary>
	/// Blocker fade value.
	/// </summary>
	private float blockerVisibility;
	private GUI3DPopup processingPopup;	

	/// <summary>
	/// Static, set through SetGuildWarMembers before the screen opens.
	/// </summary>
	private static List<GuildWarMemberData> guildWarMembers;
	/// <summary>
	/// Starting opponent; the next and previous buttons move through guildWarMembers.
	/// </summary>
	private static GuildWarMemberData selectedMember;

	public static void SetGuildWarMembers(
		List<GuildWarMemberData> guildWarMembers,
		GuildWarMemberData selectedMember)
	{
	}

	public void Awake()
	{
	}

	private void OnInit(GUI3D g)
	{
	}

	private void ShowPlayerStats()
	{
	}

	private void FindOpponent(GuildWarMemberData memberData)
	{
	}

	private void OnSelectedMemeberDataRead(bool res, SquadData squad)
	{
	}

	private void HideEnemySquad()
	{
	}

	private void ShowEnemySquad(bool run, SquadData squad, int honorPoints)
	{
	}

	private void UpdateFightButton()
	{
	}

	private void ShowPlayerBoosts()
	{
	}

	private void ShowPlayerSquad(bool run)
	{
	}

	private void HidePlayerSquad()
	{
	}

	private void PlaySquadAimAnimation()
	{
	}

	private void StopSquadAimAnimation()
	{
	}

	private void OnFightClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnBattleCreated(bool res, GuildBattleData battleData)
	{
	}

	private void OnNextOpponentClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnPrevOpponentClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
	}

	public void Update()
	{
	}

	private void OnBoostClick(int slot)
	{
	}
}
