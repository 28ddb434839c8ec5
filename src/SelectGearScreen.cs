using UnityEngine;

using System.Collections.Generic;

public class SelectGearScreen : MonoBehaviour
{
	public delegate void GearEquippedDelegate(HeroData hero, int slot, GearEntry gear);

	public const string GUI_NAME = "SelectGear";

	public GUI3DButton closeButton;
	public SelectGearLayoutList selectGearList;
	public GUI3DButton openShopButton;
	public GUI3DLayout layout;

	GUI3D gui3d;

	/// <summary>
	/// Static hero and slot, set through SetHeroAndSlot before the screen is opened.
	/// </summary>
	static HeroData hero = null;
	static int slot;
	static GearEquippedDelegate onGearEquippedAction;
	
	static List<GearEntry> availableGear;
	static List<SelectGearStatus> availableGearStatus;
	/// <summary>
	/// Counts how often each gear is used, keyed by gear id.
	/// </summary>
	static Dictionary<string, int> usedGears;
	static List<string> availableGearOfTypeIds;

	GearEntry selectedGear;

	public static void SetHeroAndSlot(HeroData hero, int slot)
	{
	}
	
	public static void SetOnGearEquippedDelegate(GearEquippedDelegate onGearEquippedAction)
	{
	}

	public void Awake()
	{
	}


	private void OnOpenShopClick(GUI3DOnReleaseEvent evt)
	{

	}
	private void OnCloseClick(GUI3DOnReleaseEvent evt)
	{

	}

	public void OnDisable()
	{
	}
    
    protected virtual void OnGui3dInit(GUI3D g)
	{
    }
    
	/// <summary>
	/// This is static, so other screens can count the gear that fits a hero without opening this
	/// screen.
	/// </summary>
	public static void GetAvailableGearAndStatus(HeroData hero, out List<GearEntry> available, out List<SelectGearStatus> availableStatus, out int applicableCount)
	{
		available = null;
		availableStatus = null;
		applicableCount = 0;
	}

	void OnGearClicked(GearEntry gearEntry)
	{
	}

	void EquipSelectedGear()
	{
	}

	/// <summary>
	/// Gear that is not in use is equipped only after the player confirms in the popup.
	/// </summary>
	void OnConfirmEquipUnusedGearPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult res)
	{
	}

	public void Update()
	{

	}
}
