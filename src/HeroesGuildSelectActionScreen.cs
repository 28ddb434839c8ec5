using UnityEngine;

/// <summary>
/// Actions panel for a player without a guild: create, join or view a pending request.
/// </summary>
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
	
	public void Awake()
	{
	}
	
	public void Init()
	{
	}
	
	private void OnViewRequestClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	private void OnJoinLeagueClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	private void OnCreateLeagueClick(GUI3DOnReleaseEvent evt)
	{
	}
}
