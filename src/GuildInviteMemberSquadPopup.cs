/*
 * Popup showing a player found for guild invitation: name, honour points and heroes. Its invite
 * button closes the popup with a positive result, and the opener's close callback decides whether
 * to send the invitation.
 */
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
	private Action<GuildInviteMemberData> onInviteClicked;


	public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
		// Invite only closes with Positive; the invitation itself is sent by whoever opened the
		// popup.
		onInviteClicked = member => popup.Close(GUI3DPopupManager.PopupResult.Positive);
		inviteButton.AddEventListener<GUI3DOnReleaseEvent>(evt => onInviteClicked(inviteMemberData));
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		inviteMemberData = (GuildInviteMemberData)Params[0];
		UpdateData();
	}

	/// <summary>
	/// The player's deployed heroes.
	/// </summary>
	private void UpdateData()
	{
		squadNameText.Text = inviteMemberData.Name;
		honorPointsText.Text = inviteMemberData.HonorPoints.ToString();
		for (int i = 0; i < avatarsContainer.avatars.Length; i++)
		{
			// Avatar slots beyond the player's heroes are hidden; e.g. 5 slots and 3 heroes hide
			// the last 2.
			if (i < inviteMemberData.Heroes.Length)
				avatarsContainer.avatars[i].Init(inviteMemberData.Heroes[i], null, false);
			else
				avatarsContainer.avatars[i].Hide();
		}
	}

	public static void Show (GuildInviteMemberData inviteMemberData, GUI3DPopupManager.OnCloseCallback onCloseCallback)
	{
		GUI3DPopupManager.Instance.ShowPopup("GuildInviteMemberSquadPopup", onCloseCallback, inviteMemberData);
	}
}
