/*
 * One guild in the search list: its name, members over maximum, minimum honor and logo. Labels
 * flag low honor, a full guild and a closed one. A join label shows for open guilds and a request
 * label for invitation-only ones, and the button is enabled only when one of those two shows. A
 * click hands the guild to the callback set by Init.
 */
using UnityEngine;
using System;

public class SelectGuildButton : GUI3DObject
{
	public GUI3DText nameText;
	public GUI3DText membersText;
	public GUI3DText honorPointsText;
	public GUI3DText notEnoughHonorPointsText;
	public GUI3DText fullText;
	public GUI3DText closedText;
	public GUI3DText joinText;
	public GUI3DText requestText;
	public GuildLogoGUI logo;
	public GUI3DButton button;
	
	private GuildData guildData;
	private Action<GuildData> clickedCallback;
	
	protected override void Awake()
	{
		base.Awake();
		button.AddEventListener<GUI3DOnReleaseEvent>(OnClick);
	}
	
	/// <summary>
	/// A full or closed guild, or one asking more honor than the player has, cannot be joined.
	/// </summary>
	public void Init(GuildData guildData, Action<GuildData> clickedCallback)
	{
		this.guildData = guildData;
		this.clickedCallback = clickedCallback;
		nameText.Text = guildData.Name;
		membersText.Text = guildData.Members.Count + "/" + guildData.MaxMembers;
		honorPointsText.Text = guildData.MinimumHonorPoints.ToString();
		logo.SetLogo(guildData.Logo);
		// A player with 80 honor against a minimum of 100 gets the low honor label and no button.
		bool lowHonor = GameManager.Instance.LoginData.playerData.HonorPoints < guildData.MinimumHonorPoints;
		// 20 members of 20 counts as full.
		bool full = guildData.Members.Count >= guildData.MaxMembers;
		bool closed = guildData.Mode == GuildMode.Closed;
		notEnoughHonorPointsText.gameObject.SetActive(lowHonor);
		fullText.gameObject.SetActive(full);
		closedText.gameObject.SetActive(closed);
		joinText.gameObject.SetActive(!lowHonor && !full && guildData.Mode == GuildMode.Open);
		requestText.gameObject.SetActive(!lowHonor && !full && guildData.Mode == GuildMode.InvitationOnly);
		// A closed guild never enables the button, since neither join nor request shows for it.
		button.SetEnable(joinText.gameObject.activeSelf || requestText.gameObject.activeSelf);
	}
	
	private void OnClick(GUI3DOnReleaseEvent evt)
	{
		clickedCallback(guildData);
	}
	
	public void EnableButtons()
	{
		// Turns the button on without the rules Init applies.
		button.SetEnable(true);
	}
	
	public void DisableButtons()
	{
		button.SetEnable(false);
	}
}
