/*
 * Screen where guild members answer players' requests to join. The list is drawn from the guild's
 * pending join requests. Accept or reject can come from a row or from the squad popup opened by
 * view. Either way, one player id is sent to the server, and the list is redrawn after every
 * answer.
 */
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
	/// The request the squad popup was opened for, because the popup's accept and reject callbacks
	/// receive only the squad.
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
		gui3d = g;
		UpdateList();
	}

	public void OnDisable()
	{
	}

	private void UpdateList()
	{
		GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
		noApplicantsContainer.SetActive(guild.PendingJoinGuildRequests.Count == 0);
		// ToList hands the list a copy of the guild's requests.
		pendingJoinRequestsList.Show(guild.PendingJoinGuildRequests.ToList(), OnPendingRequestViewClicked, OnPendingRequestAcceptClicked, OnPendingRequestRejectClicked);
	}

	private void OnPendingRequestViewClicked(PendingJoinGuildRequestData pendingRequest)
	{
		popupShowingPendingRequest = pendingRequest;
		GuildSquadPopup.ShowAcceptReject(null, pendingRequest.playerHonorPoints, pendingRequest.playerId, OnPopupAcceptInviteClicked, OnPopupRejectInviteClicked, null);
	}

	private void OnPopupAcceptInviteClicked(SquadData squad)
	{
		OnPendingRequestAcceptClicked(popupShowingPendingRequest);
	}

	private void OnPopupRejectInviteClicked(SquadData squad)
	{
		OnPendingRequestRejectClicked(popupShowingPendingRequest);
	}

	private void OnPendingRequestAcceptClicked(PendingJoinGuildRequestData pendingRequest)
	{
		// Accepted ids go in the first array and rejected ones in the second, the other left null.
		GameServer.Instance.AcceptRejectJoinGuildRequests(new[] { pendingRequest.playerId }, null, GameServer.Instance.ServerTime, OnAcceptRejectJoinGuildRequestsComplete);
	}

	private void OnPendingRequestRejectClicked(PendingJoinGuildRequestData pendingRequest)
	{
		GameServer.Instance.AcceptRejectJoinGuildRequests(null, new[] { pendingRequest.playerId }, GameServer.Instance.ServerTime, OnAcceptRejectJoinGuildRequestsComplete);
	}

	private void OnAcceptRejectJoinGuildRequestsComplete(bool res, GuildMemberData[] acceptedMembers)
	{
		UpdateList();
	}
}
