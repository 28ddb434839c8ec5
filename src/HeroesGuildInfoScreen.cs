/*
 * Shows the guild of a player who already has one. Init fills the texts, logo and chat from the
 * logged-in player's guild data, and shows the manager buttons when the player's member entry is
 * of any type but Normal. The button handlers open transitions or popups, or call the game server;
 * one waiting flag keeps leave and start-war requests from overlapping. Update refreshes the war
 * state once a second, so the war buttons follow the guild's active war.
 */
using UnityEngine;

public class HeroesGuildInfoScreen : MonoBehaviour
{	
	public GUI3DLayout layout;
	public GUI3DText guildNameText;
	public GUI3DText guildWarsWonText;
	public GUI3DText guildTypeText;
	public GUI3DText guildMinimumHpText;
	public GUI3DButton leaveGuildButton;
	public GuildLogoGUI guildLogo;
	
	public GUI3DButton viewGuildButton;
	
	public GUI3DButton acceptRecruitsButton;
	public GameObject acceptRecruitsNotification;
	public GUI3DText acceptRecruitsNotificationCount;
	public GUI3DButton inviteRecruitsButton;
	public GUI3DButton viewWarButton;
	public GUI3DButton startWarButton;
	
	public GUI3DText warStateLabel;
	public GUI3DObject warStateBackground;
	public GUI3DText warStateText;
	
	public HeroesGuildScreen heroesGuildScreen;
	
	public GUI3DButton guildShopButton;
	public GUI3DButton guildUpgradesButton;
	public HeroesGuildChat guildChat;
	
	private GUI3DPopup processingPopup = null;
	/// <summary>
	/// Set before a leave or start-war call and cleared in its reply; while it is true, new leave
	/// or start-war requests are ignored.
	/// </summary>
	private bool waiting = false;
	
	public void Awake()
	{
		leaveGuildButton.AddEventListener<GUI3DOnReleaseEvent>(OnLeaveGuildClick);
		viewGuildButton.AddEventListener<GUI3DOnReleaseEvent>(OnViewGuildClick);
		acceptRecruitsButton.AddEventListener<GUI3DOnReleaseEvent>(OnAcceptRecruitsClick);
		inviteRecruitsButton.AddEventListener<GUI3DOnReleaseEvent>(OnInviteRecruitsClick);
		guildShopButton.AddEventListener<GUI3DOnReleaseEvent>(OnGuildShopClick);
		guildUpgradesButton.AddEventListener<GUI3DOnReleaseEvent>(OnGuildUpgradesClick);
		startWarButton.AddEventListener<GUI3DOnReleaseEvent>(OnStartWarClick);
		viewWarButton.AddEventListener<GUI3DOnReleaseEvent>(OnViewWarClick);
	}
	
	/// <summary>
	/// The recruiting, upgrade and war buttons are for the owner and the admins.
	/// </summary>
	public void Init()
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		GuildData guild = player.GuildData;
		guildNameText.Text = guild.Name;
		guildWarsWonText.Text = guild.WarsWon.ToString();
		guildTypeText.Text = guild.Mode.ToString();
		guildMinimumHpText.Text = guild.MinimumHonorPoints.ToString();
		guildLogo.SetLogo(guild.Logo);
		// A player missing from the member list counts as no manager, so every manager button
		// hides.
		GuildMemberData member = guild.Members.Find(m => m.PlayerId == player.PlayerId);
		bool manager = member != null && member.MemberType != GuildMemberType.Normal;
		acceptRecruitsButton.gameObject.SetActive(manager);
		inviteRecruitsButton.gameObject.SetActive(manager);
		guildUpgradesButton.gameObject.SetActive(manager);
		startWarButton.gameObject.SetActive(manager);
		// The badge needs a manager and at least one pending request; the count text is written
		// either way.
		acceptRecruitsNotification.SetActive(manager && guild.PendingJoinGuildRequests.Count > 0);
		acceptRecruitsNotificationCount.Text = guild.PendingJoinGuildRequests.Count.ToString();
		guildChat.Init();
		// Runs after the manager buttons are set, so that an active war hides the start button a
		// manager would otherwise see.
		UpdateWarState();
	}
	
	private void OnLeaveGuildClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DPopupManager.Instance.ShowPopup(GuildLeaveConfirmationPopup.POPUP_NAME, OnLeaveGuildConfirmationClosed, GameManager.Instance.LoginData.playerData.GuildData);
	}
	
	private void OnLeaveGuildConfirmationClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult res)
	{
		// Closing the confirmation with any other result, or while a request is in flight, does
		// nothing.
		if (res != GUI3DPopupManager.PopupResult.Positive || waiting)
			return;
		waiting = true;
		GameServer.Instance.LeaveGuild(ok => {
			waiting = false;
			// On success the parent screen rebuilds with a delayed transition, choosing its
			// subscreen again from the player's guild data.
			if (ok)
				heroesGuildScreen.Init(true);
		});
	}
	
	private void OnViewGuildClick(GUI3DOnReleaseEvent evt)
	{
		GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
		GuildInformationPopup.Show(guild, guild.Description, guild.Name);
	}
	
	private void OnAcceptRecruitsClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition("ShowGuildPendingJoinRequests");
	}
	
	private void OnInviteRecruitsClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition("ShowGuildInviteUsers");
	}
	
	private void OnGuildShopClick(GUI3DOnReleaseEvent evt)
	{
		GuildShopPopup.Show("GuildInfo");
	}
	
	private void OnGuildUpgradesClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition("ShowGuildUpgrades");
	}
	
	private void OnStartWarClick(GUI3DOnReleaseEvent evt)
	{
		if (!waiting)
		{
			waiting = true;
			// The reply goes to OnStartGuildWarComplete, which clears the flag.
			GameServer.Instance.StartGuildWar(OnStartGuildWarComplete);
		}
	}
	
	private void OnStartGuildWarComplete(bool res, GuildWarData warData)
	{
		// The flag clears and the war state refreshes on failure too; only success records the war
		// and shows the preparation popup.
		waiting = false;
		if (res)
		{
			NewGuildWarStartedPopupProvider.Shown(warData);
			GUI3DPopupManager.Instance.ShowPopup(GuildWarStartedPreparationPopup.POPUP_NAME, OnGuildWarStartedPopupClosed, warData);
		}
		UpdateWarState();
	}
	
	private void OnGuildWarStartedPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult res)
	{
		// Any close result leads to the war screen.
		OnViewWarClick(null);
	}
	
	private void OnViewWarClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition("ShowGuildWar");
	}
	
	/// <summary>
	/// A war not ended is viewed, and a new one started once the last has ended.
	/// </summary>
	private void UpdateWarState()
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		// war is null when the player has no guild or the guild has no active war.
		GuildWarData war = (player.GuildData != null) ? player.GuildData.ActiveWarData : null;
		// Example: a war in state End gives atWar false, so its state text and view button show
		// while the start button keeps what Init gave it.
		bool atWar = war != null && war.State != GuildWarState.End;
		warStateText.Text = (war != null) ? war.State.ToString() : "";
		viewWarButton.gameObject.SetActive(war != null);
		// The start button is only hidden here, never shown; Init is what shows it again.
		if (atWar)
			startWarButton.gameObject.SetActive(false);
	}
	
	private float nextUpdateTime = 0.0f;
	public void Update ()
	{
		// nextUpdateTime starts at 0, so the first frame refreshes, and after that once per second
		// of game time.
		if (Time.time >= nextUpdateTime)
		{
			nextUpdateTime = Time.time + 1.0f;
			UpdateWarState();
		}
	}
}
