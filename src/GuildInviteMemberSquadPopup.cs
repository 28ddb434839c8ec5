using System;
using UnityEngine;


public class GuildInviteMemberSquadPopup : MonoBehaviour
{
	private GUI3DPopup popup;
	public GUI3DText squadNameText;
	public GUI3DText honorPointsText;
	public AvatarsGUIContainer avatarsContainer;
	public GUI3DButton inviteButton;

	private GuildInviteMemberData inviteMemberData;
	/// <summary>
	/// Action to run when the player clicks invite, so the popup itself does not send the request.
	/// </summary>
	private Action<GuildInviteMemberData> onInviteClicked;


	public void Awake()
	{
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}

	private void UpdateData()
	{
	}

	public static void Show (GuildInviteMemberData inviteMemberData, GUI3DPopupManager.OnCloseCallback onCloseCallback)
	{
	}
}
