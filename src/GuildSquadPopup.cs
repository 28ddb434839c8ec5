using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class GuildSquadPopup : MonoBehaviour
{
	private GUI3DPopup popup;
	public GUI3DText squadNameText;
	public GUI3DText honorPointsText;
	public AvatarsGUIContainer avatarsContainer;
	public GUI3DButton kickButton;
	public GUI3DButton acceptInviteButton;
	public GUI3DButton rejectInviteButton;
	public GUI3DButton returnButton;

	public GameObject loadingContainer;
	public GameObject dataContainer;

	private Mode mode;
	private SquadData squadData;
	private int honorPoints;
	string playerId;
	private Action<SquadData> onAcceptInviteClicked;
	private Action<SquadData> onRejectInviteClicked;
	private Action<SquadData> onKickClicked;

	/// <summary>
	/// Session cache of squads by player id, so reopening a popup does not read the squad again.
	/// </summary>
	private static SessionVariable<Dictionary<string, SquadData>> cache =
		SessionVariable<Dictionary<string, SquadData>>
			.Create("GuildSquadData");


	/// <summary>
	/// Normal only shows the squad; AcceptRejectInvite shows the accept and reject buttons; Kick
	/// shows the kick button.
	/// </summary>
	private enum Mode
	{
		Normal,
		AcceptRejectInvite,
		Kick
	}

	/// <summary>
	/// Use to init this object.
	/// </summary>
	public void Awake()
	{
	}

	/// <summary>
	/// Callback from popup initialization
	/// </summary>
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}	

	/// <summary>
	/// Read complete handler.
	/// </summary>
	private void OnReadSquadDataComplete(bool res, SquadData squadData)
	{
	}

	private void UpdateData()
	{
	}

	private void OnAcceptInviteClicked (GUI3DOnReleaseEvent evt)
	{
	}

	private void OnRejectInviteClicked (GUI3DOnReleaseEvent evt)
	{
	}


	private void OnKickClicked (GUI3DOnReleaseEvent evt)
	{
	}

	/// <summary>
	/// Normal mode: display only.
	/// </summary>
	public static void Show(SquadData squadData, int honorPoints, string playerId, GUI3DPopupManager.OnCloseCallback onCloseCallback)
	{
	}

	/// <summary>
	/// Accept and reject actions are passed through to the owner.
	/// </summary>
	public static void ShowAcceptReject(SquadData squadData, int honorPoints, string playerId, Action<SquadData> onAcceptInviteClicked, Action<SquadData> onRejectInviteClicked, GUI3DPopupManager.OnCloseCallback onCloseCallback)
	{
	}

	/// <summary>
	/// Kick action is passed through to the owner.
	/// </summary>
	public static void ShowKick(SquadData squadData, int honorPoints, string playerId, Action<SquadData> onKickClicked, GUI3DPopupManager.OnCloseCallback onCloseCallback)
	{
	}
}
