/*
 * Screen listing every guild upgrade under the guild's name. A row's click asks the server to
 * start that upgrade, and the list is redrawn after the answer.
 */
using UnityEngine;

public class GuildUpgradesScreen : MonoBehaviour
{
	public const string GUI_NAME = "GuildUpgrades";

	public GUI3DText guildNameText;
	public GuildUpgradesList guildUpgradesList;

	private GUI3D gui3d;
	private GUI3DPopup processingPopup;
	private bool waiting;

	public void Awake()
	{
	}

	private void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		UpdateList();
	}

	private void UpdateList()
	{
		guildNameText.Text = GameManager.Instance.LoginData.playerData.GuildData.Name;
		guildUpgradesList.Show(GuildUpgradeMasterList.Instance.GetEntries(), OnGuildUpgradeClicked);
	}

	public void OnDisable()
	{
	}

	private void OnGuildUpgradeClicked(GuildUpgradeEntry guildUpgrade)
	{
		// Only one start request at a time; clicks while one is pending are dropped.
		if (waiting)
			return;
		waiting = true;
		GameServer.Instance.StartGuildUpgrade(guildUpgrade, GameServer.Instance.ServerTime, OnBuyGuildUpgradeComplete);
	}

	private void OnBuyGuildUpgradeComplete(bool res, bool bought)
	{
		waiting = false;
		// Redrawn whatever the answer, which rebuilds every row's state from the guild data.
		UpdateList();
	}
}
