/*
 * The inventory screen. On GUI init it builds the player's gear list and a status list in the same
 * order from the inventory, shows both in the gear list, and shows a no-gear container when the
 * list is empty. Clicking a piece asks the server to sell it and rebuilds the lists on the reply.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryScreen : MonoBehaviour
{
	private GUI3D gui3d;
	public GUI3DTabControl tabControl;
	public GUI3DTab gearsTab;
	public GUI3DTab resourcesTab;
	
	public InventoryGearLayoutList gearList;
	
	public GameObject noGearAvailableContainer;
	
	/// <summary>
	/// Static, so the lists built here are shared by every instance.
	/// </summary>
	private static List<GearEntry> availableGear = null;
	private static List<InventoryGearStatus> availableGearStatus;
	private static Dictionary<string, int> usedGears; // gear type and total used
	
	public void Awake()
	{
	}
	
	private void OnTabChangedEvent(GUI3DOnTabControlChangeEvent evt)
	{
	}
	
	private void OnGui3dInit (GUI3D g)
	{
		gui3d = g;
		UpdateGears();
	}
	
	public void OnDisable()
	{
	}

	private void UpdateGears()
	{
		// The gear owned, with whether it is all worn; a touch sells a piece.
		PlayerData player = GameManager.Instance.LoginData.playerData;
		availableGear = player.Inventory.Gears.ConvertAll(owned => GearMasterList.Instance.GetEntry(owned.Id));
		// InUse when the squad equips at least as many copies of an id as are owned: owning 2 with
		// 2 equipped gives InUse, with 1 equipped Available.
		availableGearStatus = player.Inventory.Gears.ConvertAll(owned => player.Squad.EquippedGearsIds.FindAll(id => id == owned.Id).Count >= owned.Amount ? InventoryGearStatus.InUse : InventoryGearStatus.Available);
		// The lists rebuild on any reply, successful or not.
		gearList.Show(availableGear, availableGearStatus, gear => GameServer.Instance.SellGear(gear, ok => UpdateGears()));
		noGearAvailableContainer.SetActive(availableGear.Count == 0);
	}
}
