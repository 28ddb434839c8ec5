using UnityEngine;

/// <summary>
/// Shows the guild a join request is pending for, its expiry and a cancel option.
/// </summary>
public class PendingJoinGuildRequestPopup : MonoBehaviour
{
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
	/// Static, so the guild info is shared across popup openings; null means it has not been
	/// fetched.
	/// </summary>
	private static GuildData guildInfoCache = null;
	
	public void Awake()
	{
	}
	
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}
	
	private void OnCancelRequestClick(GUI3DOnReleaseEvent evt)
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
}
