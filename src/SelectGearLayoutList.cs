using UnityEngine;

using System;
using System.Collections.Generic;

public class SelectGearLayoutList : ScrollListLayout<SelectGearButton>
{
	Pool poolSelectGearButton;

	List<GearEntry> allGear;
    List<SelectGearStatus> allGearStatus;
    Action<GearEntry> gearClickedCallback;

	public override void Awake()
	{
	}


	public override void OnDisable()
	{
	}


	protected override void ReturnItem(SelectGearButton item)
	{
	}


	protected override void SetItemActive(SelectGearButton item, bool active)
	{
		// Buttons are disabled only on live items, because inactive pooled objects may not be set
		// up.
		if(item.isActiveAndEnabled)
	        item.DisableButtons();
	}
    
	public void Show(List<GearEntry> allGear, List<SelectGearStatus> allGearStatus, Action<GearEntry> gearClickedCallback)
	{
	}
}
