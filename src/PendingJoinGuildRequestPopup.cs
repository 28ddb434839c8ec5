/*
 * Shows the guild the player asked to join and the time until the request expires. The guild is
 * read from the server and kept in a static by id, so reopening for the same guild skips the read.
 * Cancel asks the server and closes the popup with a negative result on the reply.
 */
using UnityEngine;

public class PendingJoinGuildRequestPopup : MonoBehaviour
{
	public const string POPUP_NAME = "PendingJoinGuildRequestPopup";

	public GameObject guildInfoLoading;
	public GameObject guildInfoContainer;
	public GUI3DText guildNameText;
	public GUI3DText guildHonorPoints;
	public GUI3DText guildWarsWon;
	public GuildLogoGUI guildLogo;
	public GUI3DText expirationTimeText;
	public GUI3DButton cancelRequestButton;
	
	private GUI3DPopup popup;
	private float nextUpdateTime = 0.0f;
	
	/// <summary>
	/// Holds only the last guild read; a different id replaces it.
	/// </summary>
	private static GuildData guildInfoCache = null;
	
	public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
		cancelRequestButton.AddEventListener<GUI3DOnReleaseEvent>(OnCancelRequestClick);
	}
	
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		UpdateGuildInfo();
	}
	
	private void OnCancelRequestClick(GUI3DOnReleaseEvent evt)
	{
		// Closes on the reply, successful or not.
		GameServer.Instance.CancelRequestJoinGuild(ok => popup.Close(GUI3DPopupManager.PopupResult.Negative));
	}
	
	private void UpdateGuildInfo()
	{
		// Needs a pending request; with none this read throws.
		string guildId = GameManager.Instance.LoginData.playerData.PendingJoinGuildRequest.guildId;
		guildInfoLoading.SetActive(true);
		guildInfoContainer.SetActive(false);
		if (guildInfoCache != null && guildInfoCache.Id == guildId)
			OnReadGuildComplete(true, guildInfoCache);
		else
			GameServer.Instance.ReadGuild(guildId, OnReadGuildComplete);
	}
	
	private void OnReadGuildComplete(bool res, GuildData guild)
	{
		// On failure the loading object stays shown.
		if (!res)
			return;
		guildInfoCache = guild;
		guildInfoLoading.SetActive(false);
		guildInfoContainer.SetActive(true);
		guildNameText.Text = guild.Name;
		guildHonorPoints.Text = guild.TotalHonorPoints.ToString();
		guildWarsWon.Text = guild.WarsWon.ToString();
		guildLogo.SetLogo(guild.Logo);
	}
	
	private void UpdateExpirationTime()
	{
		PendingJoinGuildRequestData request = GameManager.Instance.LoginData.playerData.PendingJoinGuildRequest;
		if (request != null)
			expirationTimeText.Text = System.TimeSpan.FromSeconds(Mathf.Max(0, request.expirationTime - GameServer.Instance.ServerTime)).ToString();
		// The next refresh is set even without a request.
		nextUpdateTime = Time.time + 1;
	}	
	
	public void Update()
	{
		if (Time.time >= nextUpdateTime)
			UpdateExpirationTime();
	}
}
