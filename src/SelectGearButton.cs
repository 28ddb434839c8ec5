using UnityEngine;


/// <summary>
/// Gear entry in the selection list. It can also stand for an empty "none" choice that unequips the
/// slot.
/// </summary>
public class SelectGearButton : GearGUI
{
	public GUI3DObject background;
	public GUI3DObject blocker;
	public GUI3DObject selected;

	public GameObject newContainer;
	public GameObject noneContainer;

	public GameObject unusedGearContainer;
	public GameObject inUseGearContainer;
	public GUI3DButton removeButton;

    public GameObject gemsContainer;
    public GUI3DLayout gemsLayout;

    protected override void Awake() {
    }


    /// <summary>
    /// Sets up the entry that stands for equipping no gear.
    /// </summary>
    public void InitNone(System.Action<GearEntry> gearClickedCallback) {
    }

    public override void Init(GearEntry gearEntry, System.Action<GearEntry> gearClickedCallback)
    {
    }

	protected override void OnClick(GUI3DOnReleaseEvent evt)
	{
	}

    public override void EnableButtons()
	{
	}
    
    public override void DisableButtons()
	{
	}

	public void ShowBlocker()
	{
	}

	public void HideBlocker()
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
	
	public void ShowUnused()
	{
	}
	
	public void HideUnused()
	{
	}
	
	public void ShowInUse()
	{
	}
	
	public void HideInUse()
	{
	}

	public void ShowNone()
	{
	}

	public void HideNone()
	{
	}

}
