using System;
using UnityEngine;

public class GuildUpgradeButton : GUI3DObject
{
	public GUI3DText upgradeNameText;

	public GameObject upgradeFromToContainer;
	public GUI3DText upgradeFromText;
	public GUI3DText upgradeToText;

	public GUI3DObject upgradeIcon;

	public GUI3DText upgradeTimeText;
	public GUI3DText upgradeCostText;
	public GUI3DButton upgradeButton;

	public GameObject upgradeDoneContainer;
	public GameObject upgradeInProgressContainer;

	private GuildUpgradeEntry upgradeEntry;
	private Action<GuildUpgradeEntry> clickCallback;

	/// <summary>
	/// Time stamp that spaces out the countdown refreshes driven by Update.
	/// </summary>
	private float nextUpdateTime = 0.0f;

	protected override void Awake()
	{
	}

	public void Init(
		GuildUpgradeEntry upgradeEntry,
		Action<GuildUpgradeEntry> clickCallback)
	{
	}


	/// <summary>
	/// Takes the server time so remaining upgrade time is measured on the server clock.
	/// </summary>
	private void UpdateInfo(int serverTime)
	{
	}

	private void OnUpgradeClick(GUI3DOnReleaseEvent evt)
	{
	}


	public void EnableButtons()
	{
	}

	public void DisableButtons()
	{
	}

	public void Update()
	{
	}
}
