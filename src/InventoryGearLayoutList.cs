/*
 * A scroll list of gear buttons taken from a pool whose template is the first InventoryGearButton
 * among the children, inactive ones included. Show returns the current items, then adds one button
 * per gear entry with its click callback and its status as text. Disabling the list returns every
 * item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class InventoryGearLayoutList : ScrollListLayout<InventoryGearButton>
{
	private Pool poolInventoryGearButton;
	private List<GearEntry> allGear;
	private List<InventoryGearStatus> allGearStatus;
	private Action<GearEntry> gearClickedCallback;
	
	public override void Awake()
	{
		// Needs at least one InventoryGearButton child; with none the index throws.
		poolInventoryGearButton = new Pool(GetComponentsInChildren<InventoryGearButton>(true)[0].gameObject, transform);
	}
	
	public override void OnDisable()
	{
		ReturnItems();
	}
    
	protected override void ReturnItem(InventoryGearButton item)
	{
		poolInventoryGearButton.Return(item.gameObject);
	}
	
	protected override void SetItemActive(InventoryGearButton item, bool active)
	{
	}
	
	public void Show(List<GearEntry> allGear, List<InventoryGearStatus> allGearStatus, Action<GearEntry> gearClickedCallback)
	{
		ReturnItems();
		this.allGear = allGear;
		this.allGearStatus = allGearStatus;
		this.gearClickedCallback = gearClickedCallback;
		// allGearStatus is read by the same index as allGear, so it needs at least as many
		// entries; a status of InUse shows as the text "InUse".
		for (int i = 0; i < allGear.Count; i++)
		{
			InventoryGearButton button = AddItem(poolInventoryGearButton);
			button.Init(allGear[i], gearClickedCallback);
			button.SetUsageText(allGearStatus[i].ToString());
		}
	}
}
