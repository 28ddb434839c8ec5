using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pooled scroll list of notifications; each item gets the click callback.
/// </summary>
public class PlayerNotificationList : ScrollListLayout<PlayerNotificationGUI>
{
	private List<PlayerNotificationData> allEntries;
	private Pool poolPlayerNotificationGUI;
	PlayerNotificationGUI.OnNotificationGUIClick callback;  //to call when we press the button
	
    public override void Awake()
    {
    }
	
	protected override void ReturnItem(PlayerNotificationGUI item)
    {
    }
	
	protected override void SetItemActive(PlayerNotificationGUI item, bool active)
    {
    }
	
	public void Show(List<PlayerNotificationData> allEntries, PlayerNotificationGUI.OnNotificationGUIClick callback)
    {
    }
}
