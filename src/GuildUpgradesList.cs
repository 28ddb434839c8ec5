using System.Collections.Generic;
using UnityEngine;
using System;

public class GuildUpgradesList
	:
	ScrollList<GuildUpgradeButton>
{
	private Action<GuildUpgradeEntry> onUpgradeClicked;

	/// <summary>
	/// Buttons are pooled for reuse.
	/// </summary>
	private Pool poolButtons;
	private List<GuildUpgradeEntry> upgrades;

	public override void Awake()
	{
	}

	protected override void ReturnItem(GuildUpgradeButton item)
	{
	}

	protected override void SetItemActive(GuildUpgradeButton item, bool active)
	{
	}


	public void Show (
		List<GuildUpgradeEntry> upgrades,
		Action<GuildUpgradeEntry> onUpgradeClicked)
	{
	}
}
