/*
 * List row for one guild upgrade, showing its name, cost in guild currency, time and state. Init
 * fills the fixed texts and the state, and Update redraws the state once a second against the
 * server clock. The state comes from the guild's bought upgrades and its upgrade finish time.
 * Clicking disables the button before the list's callback runs.
 */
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
	/// Time.time of the next redraw; 0 lets the first Update redraw at once.
	/// </summary>
	private float nextUpdateTime = 0.0f;

	protected override void Awake()
	{
		base.Awake();
		upgradeButton.AddEventListener<GUI3DOnReleaseEvent>(OnUpgradeClick);
	}

	public void Init(
		GuildUpgradeEntry upgradeEntry,
		Action<GuildUpgradeEntry> clickCallback)
	{
		this.upgradeEntry = upgradeEntry;
		this.clickCallback = clickCallback;
		upgradeNameText.Text = upgradeEntry.Name;
		upgradeCostText.Text = upgradeEntry.CostGuildCurrency.ToString();
		UpdateInfo(GameServer.Instance.ServerTime);
	}


	/// <summary>
	/// Takes the server time so remaining upgrade time is measured on the server clock.
	/// Bought upgrades are done but the last one, which is under way until the guild's finish time;
	/// the others can start after their required upgrade is done.
	/// </summary>
	private void UpdateInfo(int serverTime)
	{
		GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
		bool bought = guild.BoughtUpgrades.Contains(upgradeEntry.Id);
		// Only the last bought upgrade can be in progress; e.g. bought [A, B] with the finish time
		// ahead shows A done and B under way.
		bool inProgress = bought && guild.BoughtUpgrades[guild.BoughtUpgrades.Count - 1] == upgradeEntry.Id && guild.UpgradeFinishTime > serverTime;
		upgradeDoneContainer.SetActive(bought && !inProgress);
		upgradeInProgressContainer.SetActive(inProgress);
		upgradeButton.gameObject.SetActive(!bought);
		// Shows the time left while in progress and the upgrade's full duration otherwise; e.g. 90
		// seconds left shows as 00:01:30.
		upgradeTimeText.Text = TimeSpan.FromSeconds(inProgress ? guild.UpgradeFinishTime - serverTime : upgradeEntry.UpgradeTime).ToString();
		// Enabled only when no upgrade is running and the required upgrade, if any, is bought;
		// bought rows hide the button anyway.
		if (guild.UpgradeFinishTime <= serverTime && (string.IsNullOrEmpty(upgradeEntry.RequirementUpgradeId) || guild.BoughtUpgrades.Contains(upgradeEntry.RequirementUpgradeId)))
			EnableButtons();
		else
			DisableButtons();
	}

	private void OnUpgradeClick(GUI3DOnReleaseEvent evt)
	{
		DisableButtons();
		clickCallback(upgradeEntry);
	}


	public void EnableButtons()
	{
		upgradeButton.SetEnable(true);
	}

	public void DisableButtons()
	{
		upgradeButton.SetEnable(false);
	}

	public void Update()
	{
		if (Time.time < nextUpdateTime)
			return;
		nextUpdateTime = Time.time + 1;
		UpdateInfo(GameServer.Instance.ServerTime);
	}
}
