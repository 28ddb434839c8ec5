using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Scroll list of gear buttons, with items drawn from a pool.
/// </summary>
public class InventoryGearLayoutList : ScrollListLayout<InventoryGearButton>
{
	private Pool poolInventoryGearButton;
	private List<GearEntry> allGear;
	private List<InventoryGearStatus> allGearStatus;
	private Action<GearEntry> gearClickedCallback;
	
	public override void Awake()
	{
	}
	
	public override void OnDisable()
	{
    }
    
	protected override void ReturnItem(InventoryGearButton item)
	{
	}
	
	protected override void SetItemActive(InventoryGearButton item, bool active)
	{
	}
	
	/// <summary>
	/// The gear and status lists are passed as separate lists, so they belong together.
	/// </summary>
	public void Show(List<GearEntry> allGear, List<InventoryGearStatus> allGearStatus, Action<GearEntry> gearClickedCallback)
	{
    }
}
