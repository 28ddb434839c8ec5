/*
 * A gear button in the inventory list adding a selection mark, a marker for new gear and a usage
 * text to GearGUI; a click goes on to the base handler.
 */
using UnityEngine;

public class InventoryGearButton : GearGUI
{
	public GUI3DObject selected;
	public GameObject newContainer;
	public GUI3DText usageText;
	
	protected override void OnClick(GUI3DOnReleaseEvent evt)
	{
		base.OnClick(evt);
	}
	
	public void SetUsageText(string text)
	{
		usageText.Text = text;
	}
	
	public void ShowSelected()
	{
		selected.SetVisible(true);
	}
	
	public void HideSelected()
	{
		selected.SetVisible(false);
	}
	
	public void ShowNew()
	{
		newContainer.SetActive(true);
	}
	
	public void HideNew()
	{
		newContainer.SetActive(false);
	}
}
