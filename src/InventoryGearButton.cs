using UnityEngine;

/// <summary>
/// Gear cell in the inventory with a selected marker, a new marker and a usage label.
/// </summary>
public class InventoryGearButton : GearGUI
{
	public GUI3DObject selected;
	public GameObject newContainer;
	public GUI3DText usageText;
	
	protected override void OnClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	public void SetUsageText(string text)
	{
	}
	
	public void ShowSelected()
	{
	}
	
	public void HideSelected()
	{
	}
	
	public void ShowNew()
	{
	}
	
	public void HideNew()
	{
	}
}
