/*
 * Lets the player pick gear, or none, for one slot of a hero and equips it through the server.
 * SetHeroAndSlot and SetOnGearEquippedDelegate store the hero, slot and callback in static fields
 * before the screen opens. OnGui3dInit builds the gear list for that hero. A click raises a
 * tutorial event, then equips the gear, or unequips the slot for the none row. When the server
 * answers, the screen goes back to the hall of heroes and the delegate is told.
 */
using UnityEngine;

using System.Collections.Generic;

public class SelectGearScreen : MonoBehaviour
{
	public delegate void GearEquippedDelegate(HeroData hero, int slot, GearEntry gear);

	public const string GUI_NAME = "SelectGear";
	private const string SHOW_HALL_OF_HEROES_TRANSITION = "ShowHallOfHeroes";

	public GUI3DButton closeButton;
	public SelectGearLayoutList selectGearList;
	public GUI3DButton openShopButton;
	public GUI3DLayout layout;

	GUI3D gui3d;

	static HeroData hero = null;
	static int slot;
	static GearEquippedDelegate onGearEquippedAction;
	
	static List<GearEntry> availableGear;
	static List<SelectGearStatus> availableGearStatus;
	static Dictionary<string, int> usedGears;
	static List<string> availableGearOfTypeIds;

	GearEntry selectedGear;

	public static void SetHeroAndSlot(HeroData hero, int slot)
	{
		SelectGearScreen.hero = hero;
		SelectGearScreen.slot = slot;
	}
	
	public static void SetOnGearEquippedDelegate(GearEquippedDelegate onGearEquippedAction)
	{
		SelectGearScreen.onGearEquippedAction = onGearEquippedAction;
	}

	public void Awake()
	{
		closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
	}


	private void OnOpenShopClick(GUI3DOnReleaseEvent evt)
	{

	}
	private void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition(SHOW_HALL_OF_HEROES_TRANSITION);
	}

	public void OnDisable()
	{
	}
    
    protected virtual void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		int applicableCount;
		GetAvailableGearAndStatus(hero, out availableGear, out availableGearStatus, out applicableCount);
		selectGearList.Show(availableGear, availableGearStatus, OnGearClicked);
	}
    
	/// <summary>
	/// This is static, so other screens can count the gear that fits a hero without opening this
	/// screen.
	/// The player's gear that fits the hero, in use when every piece owned is worn in some slot.
	/// </summary>
	public static void GetAvailableGearAndStatus(HeroData hero, out List<GearEntry> available, out List<SelectGearStatus> availableStatus, out int applicableCount)
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		available = new List<GearEntry>();
		availableStatus = new List<SelectGearStatus>();
		applicableCount = 0;
		foreach (InventoryAmountData owned in player.Inventory.Gears)
		{
			GearEntry gear = GearMasterList.Instance.GetEntry(owned.Id);
			// Gear with no avatar filter fits every hero; otherwise the hero's avatar must be in
			// the filter.
			if (gear.AvatarIdsFilter == null || System.Array.IndexOf(gear.AvatarIdsFilter, hero.AvatarId) >= 0)
			{
				// Worn copies across the whole squad are counted against copies owned. Owning 2
				// with 2 equipped marks the gear in use; with 1 equipped it stays available.
				bool inUse = player.Squad.EquippedGearsIds.FindAll(id => id == gear.Id).Count >= owned.Amount;
				available.Add(gear);
				availableStatus.Add(inUse ? SelectGearStatus.InUse : SelectGearStatus.Available);
				// Counts only fitting gear that still has a copy free.
				applicableCount += inUse ? 0 : 1;
			}
		}
	}

	void OnGearClicked(GearEntry gearEntry)
	{
		// The none row sends a null id to the tutorial.
		TutorialManager.Raise(TutorialEventType.SelectGearClickGear, (gearEntry == null) ? null : gearEntry.Id);
		selectedGear = gearEntry;
		EquipSelectedGear();
	}

	void EquipSelectedGear()
	{
		// No gear takes the slot's gear off.
		System.Action<bool> equipped = ok =>
		{
			OnCloseClick(null);
			onGearEquippedAction(hero, slot, selectedGear);
		};
		if (selectedGear == null)
		{
			GameServer.Instance.UnequipGear(slot, equipped);
		}
		else
		{
			GameServer.Instance.EquipGear(selectedGear, slot, equipped);
		}
	}

	void OnConfirmEquipUnusedGearPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult res)
	{
		if (res == GUI3DPopupManager.PopupResult.Positive)
		{
			EquipSelectedGear();
		}
	}

	public void Update()
	{

	}
}
