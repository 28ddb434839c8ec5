using System.Linq;
using UnityEngine;

public class GuildPendingJoinRequestsScreen : MonoBehaviour
{
	public const string GUI_NAME = "GuildPendingJoinRequests";

	public GuildPendingJoinRequestsList pendingJoinRequestsList;
	public GameObject noApplicantsContainer;

	private GUI3D gui3d;
	private GUI3DPopup processingPopup;

	/// <summary>
	/// The request whose squad popup is open, so accepting or rejecting from that popup applies to
	/// it.
	/// </summary>
	PendingJoinGuildRequestData popupShowingPendingRequest;

	public void Awake()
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

	private void UpdateList()
	{
	}

	private void OnPendingRequestViewClicked(PendingJoinGuildRequestData pendingRequest)
	{
	}

	private void OnPopupAcceptInviteClicked(SquadData squad)
	{
	}

	private void OnPopupRejectInviteClicked(SquadData squad)
	{
	}

	private void OnPendingRequestAcceptClicked(PendingJoinGuildRequestData pendingRequest)
	{
	}

	private void OnPendingRequestRejectClicked(PendingJoinGuildRequestData pendingRequest)
	{
	}

	/// <summary>
	/// Accept and reject share one completion handler; acceptedMembers holds the members the server
	/// added.
	/// </summary>
	private void OnAcceptRejectJoinGuildRequestsComplete(bool res, GuildMemberData[] acceptedMembers)
	{
	}
}
