using UnityEngine;
using System;

/// <summary>
/// Row in the guild list; the text fields show join eligibility such as full, closed or not enough
/// honor points.
/// </summary>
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
	}
	
	public void Init(GuildData guildData, Action<GuildData> clickedCallback)
	{
	}
	
	private void OnClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	public void EnableButtons()
	{
	}
	
	public void DisableButtons()
	{
	}
}
