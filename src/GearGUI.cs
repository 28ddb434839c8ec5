/*
 * Click target for one gear entry. Awake wires the GUI3DButton's release event to OnClick, Init
 * stores the entry and the callback, and each release hands that stored entry to the callback. The
 * same object must carry a GUI3DButton.
 */
using System;
using UnityEngine;

public class GearGUI : MonoBehaviour
{
	protected GearEntry gearEntry;
	private Action<GearEntry> gearClickedCallback;

	protected virtual void Awake()
	{
		GetComponent<GUI3DButton>().AddEventListener<GUI3DOnReleaseEvent>(OnClick);
	}

	public virtual void Init(GearEntry gearEntry, Action<GearEntry> gearClickedCallback)
	{
		this.gearEntry = gearEntry;
		this.gearClickedCallback = gearClickedCallback;
		// A null entry is allowed: it names the object "None" and is still passed to the callback
		// on click.
		gameObject.name = (gearEntry == null) ? "None" : gearEntry.Id;
	}

	protected virtual void OnClick(GUI3DOnReleaseEvent evt)
	{
		// The callback is invoked unchecked, so Init must run before the first release.
		gearClickedCallback(gearEntry);
	}

	public virtual void EnableButtons()
	{
		GetComponent<GUI3DButton>().SetEnable(true);
	}

	public virtual void DisableButtons()
	{
		GetComponent<GUI3DButton>().SetEnable(false);
	}
}
