/*
 * One gear row in the gear selection list, built on GearGUI. Init fills it from a gear entry and
 * hides the none marker and the blocker. InitNone passes no gear and shows the none marker. While
 * the blocker is visible, clicks go nowhere, and the list shows it for gear already worn. The
 * remaining methods turn the selected, new, unused and in-use markers on and off.
 */
using UnityEngine;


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
        base.Awake();
    }


    public void InitNone(System.Action<GearEntry> gearClickedCallback) {
        // Init hides the none marker, so ShowNone must come after it.
        Init(null, gearClickedCallback);
        ShowNone();
    }

    public override void Init(GearEntry gearEntry, System.Action<GearEntry> gearClickedCallback)
    {
        base.Init(gearEntry, gearClickedCallback);
        HideNone();
        HideBlocker();
    }

	protected override void OnClick(GUI3DOnReleaseEvent evt)
	{
		// A visible blocker stops the click before the base handler.
		if (!blocker.IsVisible())
			base.OnClick(evt);
	}

    public override void EnableButtons()
	{
		base.EnableButtons();
	}
    
    public override void DisableButtons()
	{
		base.DisableButtons();
	}

	public void ShowBlocker()
	{
		blocker.SetVisible(true);
	}

	public void HideBlocker()
	{
		blocker.SetVisible(false);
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
	
	public void ShowUnused()
	{
		unusedGearContainer.SetActive(true);
	}
	
	public void HideUnused()
	{
		unusedGearContainer.SetActive(false);
	}
	
	public void ShowInUse()
	{
		inUseGearContainer.SetActive(true);
	}
	
	public void HideInUse()
	{
		inUseGearContainer.SetActive(false);
	}

	public void ShowNone()
	{
		noneContainer.SetActive(true);
	}

	public void HideNone()
	{
		noneContainer.SetActive(false);
	}

}
