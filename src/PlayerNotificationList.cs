/*
 * A scroll list of notification views taken from a pool whose template is the first
 * PlayerNotificationGUI among the children, inactive ones included. Show calls ReturnItems, then
 * adds one view per entry, each wired to the callback. SetItemActive turns each item's open button
 * on or off.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerNotificationList : ScrollListLayout<PlayerNotificationGUI>
{
	private List<PlayerNotificationData> allEntries;
	private Pool poolPlayerNotificationGUI;
	PlayerNotificationGUI.OnNotificationGUIClick callback;  //to call when we press the button
	
    public override void Awake()
    {
		poolPlayerNotificationGUI = new Pool(GetComponentsInChildren<PlayerNotificationGUI>(true)[0].gameObject, transform);
    }
	
	protected override void ReturnItem(PlayerNotificationGUI item)
    {
		poolPlayerNotificationGUI.Return(item.gameObject);
    }
	
	protected override void SetItemActive(PlayerNotificationGUI item, bool active)
    {
		item.openNotificationButton.SetEnable(active);
    }
	
	public void Show(List<PlayerNotificationData> allEntries, PlayerNotificationGUI.OnNotificationGUIClick callback)
    {
		ReturnItems();
		this.allEntries = allEntries;
		this.callback = callback;
		foreach (PlayerNotificationData entry in allEntries)
		{
			AddItem(poolPlayerNotificationGUI).Initialize(entry, callback);
		}
    }
}
