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
		poolSelectGearButton = new Pool(GetComponentsInChildren<SelectGearButton>(true)[0].gameObject, transform);
	}


	public override void OnDisable()
	{
		ReturnItems();
	}


	protected override void ReturnItem(SelectGearButton item)
	{
		poolSelectGearButton.Return(item.gameObject);
	}


	protected override void SetItemActive(SelectGearButton item, bool active)
	{
		// Buttons are enabled or disabled only on live items, because inactive pooled objects may not
		// be set up.
		if(item.isActiveAndEnabled)
		{
			if(active)
				item.EnableButtons();
			else
				item.DisableButtons();
		}
	}
    
	public void Show(List<GearEntry> allGear, List<SelectGearStatus> allGearStatus, Action<GearEntry> gearClickedCallback)
	{
		// A "none" button that takes the gear off comes first, then the gear with whether it is worn.
		ReturnItems();
		this.allGear = allGear;
		this.allGearStatus = allGearStatus;
		this.gearClickedCallback = gearClickedCallback;
		AddItem(poolSelectGearButton).InitNone(gearClickedCallback);
		for (int i = 0; i < allGear.Count; i++)
		{
			SelectGearButton button = AddItem(poolSelectGearButton);
			button.Init(allGear[i], gearClickedCallback);
			button.HideUnused();
			if (allGearStatus[i] == SelectGearStatus.InUse)
			{
				button.ShowInUse();
				button.ShowBlocker();
			}
			else
			{
				button.HideInUse();
			}
		}
	}
}
