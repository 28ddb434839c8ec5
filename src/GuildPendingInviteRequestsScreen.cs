using UnityEngine;

public class GuildPendingInviteRequestsScreen : MonoBehaviour
{
	public const string GUI_NAME = "GuildPendingInviteRequests";

	public GameObject guildInfoLoading;

	public GameObject guildInfoContainer;
	public GUI3DText guildNameText;
	public GUI3DText guildHonorPoints;
	public GUI3DText guildWarsWon;
	public GuildLogoGUI guildLogo;

	public GUI3DText expirationTimeText;
	public GUI3DButton cancelRequestButton;

	public GameObject noInvitesContainer;

	
	/// <summary>
	/// Time stamp for the next refresh of the expiration countdown.
	/// </summary>
	private float nextUpdateTime = 0;
	/// <summary>
	/// Static, so the guild data read once can be shown again without another query.
	/// </summary>
	private static GuildData guildInfoCache;
	public GuildPendingInviteRequestsList pendingInviteRequestsList;

	private GUI3D gui3d;
	private GUI3DPopup processingPopup;

	public void Awake()
	{
	}

	private void OnCancelRequestClick(GUI3DOnReleaseEvent evt)
	{
	}

	/// <summary>
	/// Callback from GUI initialization
	/// </summary>
	/// <param name="g"></param>
	private void OnGui3dInit(GUI3D g)
	{
	}

	public void OnDisable()
	{
	}

	private void UpdateGuildInfo()
	{
	}

	private void OnReadGuildComplete(bool res, GuildData guild)
	{
	}

	private void UpdateExpirationTime()
	{
	}

	public void Update()
	{
	}

	private void UpdateList()
	{
	}

	private void OnPendingInviteRequestViewClicked(PlayerNotificationData pendingRequest)
	{
	}

	private void OnPendingInviteRequestAcceptClicked(PlayerNotificationData pendingRequest)
	{
	}

	/// <summary>
	/// Accepting and rejecting an invite each have their own completion handler, but both receive
	/// the same response type.
	/// </summary>
	private void OnAcceptGuildInviteRequestComplete(bool res, PlayerNotificationResponseData response)
	{
	}

	private void OnPendingInviteRequestRejectClicked(PlayerNotificationData pendingRequest)
	{
	}

	private void OnRejectGuildInviteRequestComplete(bool res, PlayerNotificationResponseData response)
	{
	}
}
