/*
 * Screen for choosing which enemy guild-war member to attack. SetGuildWarMembers must run before
 * the screen opens, because init reads the static member list and selection. The player's squad,
 * stats and boosts show at once, while each opponent's squad is read from the server. The next and
 * previous buttons step round the member list. The fight button stays hidden while a squad read or
 * a battle creation is pending. A created battle starts in guild mode, and a refused one returns
 * to the guild war screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildSelectOpponentScreen : MonoBehaviour
{
	public static string GUI_NAME = "GuildSelectOpponent";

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
	/// waitingServer is true during an opponent squad read and waitingCreateBattle during a battle
	/// creation; either one hides the fight button.
	/// </summary>
	private bool waitingServer;
	private bool waitingCreateBattle;
	private float blockerVisibility;
	private GUI3DPopup processingPopup;	

	/// <summary>
	/// Static so the caller can set them before the screen exists; selectedMember also tracks the
	/// opponent shown.
	/// </summary>
	private static List<GuildWarMemberData> guildWarMembers;
	private static GuildWarMemberData selectedMember;

	public static void SetGuildWarMembers(
		List<GuildWarMemberData> guildWarMembers,
		GuildWarMemberData selectedMember)
	{
		GuildSelectOpponentScreen.guildWarMembers = guildWarMembers;
		GuildSelectOpponentScreen.selectedMember = selectedMember;
	}

	public void Awake()
	{
		nextOpponentButton.AddEventListener<GUI3DOnReleaseEvent>(OnNextOpponentClick);
		prevOpponentButton.AddEventListener<GUI3DOnReleaseEvent>(OnPrevOpponentClick);
		fightButton.AddEventListener<GUI3DOnReleaseEvent>(OnFightClick);
		closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
	}

	private void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		ShowPlayerStats();
		ShowPlayerSquad(false);
		ShowPlayerBoosts();
		FindOpponent(selectedMember);
	}

	private void ShowPlayerStats()
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		playerSquadName.Text = player.Name;
		playerHonorPointsAmountText.Text = player.HonorPoints.ToString();
	}

	private void FindOpponent(GuildWarMemberData memberData)
	{
		// Stored before the read, so the answer and the next and previous buttons refer to this
		// member.
		selectedMember = memberData;
		waitingServer = true;
		// The previous opponent's heroes hide while the new squad loads; on a failed read they
		// stay hidden.
		HideEnemySquad();
		UpdateFightButton();
		GameServer.Instance.ReadSquadData(memberData.PlayerId, OnSelectedMemberDataRead);
	}

	private void OnSelectedMemberDataRead(bool res, SquadData squad)
	{
		waitingServer = false;
		if (res)
			ShowEnemySquad(true, squad, selectedMember.HonorPoints);
		UpdateFightButton();
	}

	private void HideEnemySquad()
	{
		foreach (SelectOpponentAvatarGUI avatar in opponentHeroesGui)
			avatar.Hide();
	}

	private void ShowEnemySquad(bool run, SquadData squad, int honorPoints)
	{
		enemySquadName.Text = selectedMember.Name;
		enemyHonorPoints.Text = honorPoints.ToString();
		SelectOpponentAvatarGUI.ShowSquad(opponentHeroesGui, squad, run);
	}

	private void UpdateFightButton()
	{
		fightButton.gameObject.SetActive(!waitingServer && !waitingCreateBattle);
	}

	private void ShowPlayerBoosts()
	{
		foreach (SelectOpponentBoostGUI boost in playerBoosts)
			boost.Init(OnBoostClick, GameManager.Instance.LoginData.playerData.Squad);
	}

	private void ShowPlayerSquad(bool run)
	{
		SelectOpponentAvatarGUI.ShowSquad(playerHeroesGui, GameManager.Instance.LoginData.playerData.Squad, run);
	}

	private void HidePlayerSquad()
	{
		foreach (SelectOpponentAvatarGUI avatar in playerHeroesGui)
			avatar.Hide();
	}

	private void PlaySquadAimAnimation()
	{
	}

	private void StopSquadAimAnimation()
	{
	}

	private void OnFightClick(GUI3DOnReleaseEvent evt)
	{
		// Only one creation request at a time, and none while the opponent is still loading.
		if (!waitingServer && !waitingCreateBattle)
		{
			waitingCreateBattle = true;
			UpdateFightButton();
			GameServer.Instance.CreateGuildBattle(selectedMember.PlayerId, SelectBattleScreen.BATTLE_TIME, OnBattleCreated);
		}
	}

	private void OnBattleCreated(bool res, GuildBattleData battleData)
	{
		// A refused battle (no attacks left, the opponent under attack or the war over) leaves the screen.
		waitingCreateBattle = false;
		UpdateFightButton();
		if (res)
			GameManager.Instance.StartBattle(battleData, GameMode.Guild);
		else
			OnCloseClick(null);
	}

	private void OnNextOpponentClick(GUI3DOnReleaseEvent evt)
	{
		if (!waitingServer)
			FindOpponent(guildWarMembers[(guildWarMembers.IndexOf(selectedMember) + 1) % guildWarMembers.Count]);
	}

	private void OnPrevOpponentClick(GUI3DOnReleaseEvent evt)
	{
		if (!waitingServer)
			FindOpponent(guildWarMembers[(guildWarMembers.IndexOf(selectedMember) + guildWarMembers.Count - 1) % guildWarMembers.Count]);
	}

	private void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition("ShowGuildWar");
	}

	public void Update()
	{
	}

	private void OnBoostClick(int slot)
	{
		// The slot is handed over statically before the transition opens the boost screen.
		SelectBoostScreen.SetConfiguration(slot);
		GUI3DManager.Instance.ExecuteTransition("ShowSelectBoost");
	}
}
