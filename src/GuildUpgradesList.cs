/*
 * Scroll list of guild upgrades, with one pooled GuildUpgradeButton per entry. Show returns the
 * old rows to the pool and builds a row for each upgrade with the screen's click callback.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class GuildUpgradesList
	:
	ScrollList<GuildUpgradeButton>
{
	private Action<GuildUpgradeEntry> onUpgradeClicked;

	private Pool poolButtons;
	private List<GuildUpgradeEntry> upgrades;

	public override void Awake()
	{
		// The first row among the children, inactive ones included, is given to the pool, so the
		// prefab needs one.
		poolButtons = new Pool(GetComponentsInChildren<GuildUpgradeButton>(true)[0].gameObject, transform);
	}

	protected override void ReturnItem(GuildUpgradeButton item)
	{
		poolButtons.Return(item.gameObject);
	}

	protected override void SetItemActive(GuildUpgradeButton item, bool active)
	{
	}


	public void Show (
		List<GuildUpgradeEntry> upgrades,
		Action<GuildUpgradeEntry> onUpgradeClicked)
	{
		ReturnItems();
		this.upgrades = upgrades;
		this.onUpgradeClicked = onUpgradeClicked;
		foreach (GuildUpgradeEntry upgrade in upgrades)
			AddItem(poolButtons).Init(upgrade, onUpgradeClicked);
	}
}
