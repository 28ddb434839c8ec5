/*
 * For a player without a guild, shows the cost of creating one, the join button, and a button for
 * the player's invitations or pending join request, with a badge counting the invitations. The
 * create form takes a typed name and a logo from the list in the GuildLogos text resource. A
 * waiting flag allows one create request at a time, and success rebuilds the parent screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroesGuildSelectActionScreen : MonoBehaviour
{
	public GUI3DButton createLeagueButton;
	public GUI3DText createLeagueCostText;
	public GUI3DButton viewRequestButton;
	public GUI3DButton joinLeagueButton;
	public GameObject pendingInvitationsNotificationContainer;
	public GUI3DText pendingInvitationsNotificationText;
	public GameObject messagesContainer; // The container of messages
	public GUI3DText pendingInvitationsText;
	/// <summary>
	/// The new guild's form: its name and its logo, chosen from the logos of Data/GuildLogos.
	/// </summary>
	public GUI3DTextInput guildNameInput;
	public GuildLogoGUI guildLogo;
	public GUI3DButton selectLogoButton;
	public HeroesGuildScreen heroesGuildScreen;
	
	/// <summary>
	/// True from a create request until its reply, while further create clicks are ignored.
	/// </summary>
	private bool waiting = false;
	
	public void Awake()
	{
		createLeagueButton.AddEventListener<GUI3DOnReleaseEvent>(OnCreateLeagueClick);
		viewRequestButton.AddEventListener<GUI3DOnReleaseEvent>(OnViewRequestClick);
		joinLeagueButton.AddEventListener<GUI3DOnReleaseEvent>(OnJoinLeagueClick);
		selectLogoButton.AddEventListener<GUI3DOnReleaseEvent>(OnSelectLogoClick);
	}
	
	/// <summary>
	/// The cost of a guild, and the player's join request and invitations to view.
	/// </summary>
	public void Init()
	{
		LoginData loginData = GameManager.Instance.LoginData;
		// Counts the active notifications of type GUILD_INVITATION; a null array counts as 0.
		int invitations = (loginData.activeNotifications == null) ? 0 : System.Array.FindAll(loginData.activeNotifications, n => n.NotificationType == PlayerNotificationType.GUILD_INVITATION).Length;
		createLeagueCostText.Text = GameConstants.CreateGuildCostGold.ToString();
		// A pending join request shows the button even with no invitations, but the badge needs at
		// least one invitation.
		viewRequestButton.gameObject.SetActive(invitations > 0 || loginData.playerData.PendingJoinGuildRequest != null);
		pendingInvitationsNotificationContainer.SetActive(invitations > 0);
		pendingInvitationsNotificationText.Text = invitations.ToString();
		// The first logo becomes the default only when none is chosen yet, so a player's pick
		// survives a later Init.
		if (guildLogo.Logo == null)
			guildLogo.SetLogo(Logos()[0]);
	}
	
	private static List<string> Logos()
	{
		// The resource is loaded and split again on every call, one logo per line with empty lines
		// dropped: "a\nb\n" gives the list a, b.
		return new List<string>(((TextAsset)Resources.Load("Data/GuildLogos")).text.Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries));
	}
	
	private void OnSelectLogoClick(GUI3DOnReleaseEvent evt)
	{
		// The picker gets the current logo, the full list and guildLogo.SetLogo as its callback,
		// so the logo chosen there lands in this form.
		SelectGuildImageScreen.SetLogo(guildLogo.Logo, Logos(), guildLogo.SetLogo);
		GUI3DManager.Instance.ExecuteTransition("ShowSelectGuildImage");
	}
	
	private void OnViewRequestClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition("ShowGuildPendingInviteRequests");
	}
	
	private void OnJoinLeagueClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition("ShowJoinGuild");
	}
	
	/// <summary>
	/// An open guild without a minimum of honor, named as typed.
	/// </summary>
	private void OnCreateLeagueClick(GUI3DOnReleaseEvent evt)
	{
		// A name of only spaces is ignored; "  Foo " is sent as "Foo".
		if (waiting || guildNameInput.Text.Trim() == "")
			return;
		waiting = true;
		GameServer.Instance.CreateGuild(guildNameInput.Text.Trim(), "", guildLogo.Logo, GuildMode.Open, 0, GameServer.Instance.ServerTime, OnCreateGuildComplete);
	}
	
	private void OnCreateGuildComplete(bool res, GuildData guild)
	{
		// The flag clears whatever the reply; only success rebuilds the parent screen with a
		// delayed transition.
		waiting = false;
		if (res)
			heroesGuildScreen.Init(true);
	}
}
