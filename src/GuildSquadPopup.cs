/*
 * Popup showing a player's squad and honour points in one of three modes: plain view, accepting or
 * rejecting a join request, or kicking. The Show methods pass seven parameters in a fixed order
 * that OnPopupInit reads back by index. A squad not passed in is looked up in a session cache
 * keyed by player id. If it is not cached, it is read from the server, and the answer fills the
 * cache. The accept, reject and kick buttons close the popup and then hand the squad to the
 * caller's callback.
 */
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
	/// Kept for the session, so a squad read once is reused by later popups for the same player.
	/// </summary>
	private static SessionVariable<Dictionary<string, SquadData>> cache =
		SessionVariable<Dictionary<string, SquadData>>
			.Create("GuildSquadData");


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
		popup = GetComponent<GUI3DPopup>();
		kickButton.AddEventListener<GUI3DOnReleaseEvent>(OnKickClicked);
		acceptInviteButton.AddEventListener<GUI3DOnReleaseEvent>(OnAcceptInviteClicked);
		rejectInviteButton.AddEventListener<GUI3DOnReleaseEvent>(OnRejectInviteClicked);
		returnButton.AddEventListener<GUI3DOnReleaseEvent>(evt => popup.Close(GUI3DPopupManager.PopupResult.Negative));
		// Created once per session by whichever instance wakes first.
		if (cache.Value == null)
			cache.Value = new Dictionary<string, SquadData>();
	}

	/// <summary>
	/// Callback from popup initialization
	/// </summary>
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		// The order must match the Show methods: mode, squad, honour points, player id, then the
		// accept, reject and kick callbacks.
		mode = (Mode)Params[0];
		squadData = (SquadData)Params[1];
		honorPoints = (int)Params[2];
		playerId = (string)Params[3];
		onAcceptInviteClicked = (Action<SquadData>)Params[4];
		onRejectInviteClicked = (Action<SquadData>)Params[5];
		onKickClicked = (Action<SquadData>)Params[6];
		// Only the buttons of the mode show; Normal shows none of the three.
		kickButton.gameObject.SetActive(mode == Mode.Kick);
		acceptInviteButton.gameObject.SetActive(mode == Mode.AcceptRejectInvite);
		rejectInviteButton.gameObject.SetActive(mode == Mode.AcceptRejectInvite);
		if (squadData == null)
			cache.Value.TryGetValue(playerId, out squadData);
		loadingContainer.SetActive(squadData == null);
		dataContainer.SetActive(squadData != null);
		if (squadData == null)
			GameServer.Instance.ReadSquadData(playerId, OnReadSquadDataComplete);
		else
			UpdateData();
	}	

	/// <summary>
	/// Read complete handler.
	/// </summary>
	private void OnReadSquadDataComplete(bool res, SquadData squadData)
	{
		// A failed read leaves the loading container showing.
		if (!res)
			return;
		// Stores into the cache and the popup at once; a later read for the same player overwrites
		// the entry.
		this.squadData = cache.Value[playerId] = squadData;
		loadingContainer.SetActive(false);
		dataContainer.SetActive(true);
		UpdateData();
	}

	private void UpdateData()
	{
		// A squad without a name shows the player id instead.
		squadNameText.Text = squadData.Name ?? playerId;
		honorPointsText.Text = honorPoints.ToString();
		avatarsContainer.Show(squadData);
	}

	private void OnAcceptInviteClicked (GUI3DOnReleaseEvent evt)
	{
		// Closed first, then the squad handed to the caller.
		popup.Close(GUI3DPopupManager.PopupResult.Positive);
		onAcceptInviteClicked(squadData);
	}

	private void OnRejectInviteClicked (GUI3DOnReleaseEvent evt)
	{
		popup.Close(GUI3DPopupManager.PopupResult.Negative);
		onRejectInviteClicked(squadData);
	}


	private void OnKickClicked (GUI3DOnReleaseEvent evt)
	{
		popup.Close(GUI3DPopupManager.PopupResult.Positive);
		onKickClicked(squadData);
	}

	public static void Show(SquadData squadData, int honorPoints, string playerId, GUI3DPopupManager.OnCloseCallback onCloseCallback)
	{
		GUI3DPopupManager.Instance.ShowPopup("GuildSquadPopup", onCloseCallback, Mode.Normal, squadData, honorPoints, playerId, null, null, null);
	}

	public static void ShowAcceptReject(SquadData squadData, int honorPoints, string playerId, Action<SquadData> onAcceptInviteClicked, Action<SquadData> onRejectInviteClicked, GUI3DPopupManager.OnCloseCallback onCloseCallback)
	{
		GUI3DPopupManager.Instance.ShowPopup("GuildSquadPopup", onCloseCallback, Mode.AcceptRejectInvite, squadData, honorPoints, playerId, onAcceptInviteClicked, onRejectInviteClicked, null);
	}

	public static void ShowKick(SquadData squadData, int honorPoints, string playerId, Action<SquadData> onKickClicked, GUI3DPopupManager.OnCloseCallback onCloseCallback)
	{
		GUI3DPopupManager.Instance.ShowPopup("GuildSquadPopup", onCloseCallback, Mode.Kick, squadData, honorPoints, playerId, null, null, onKickClicked);
	}
}
