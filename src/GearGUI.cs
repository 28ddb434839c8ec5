using System;
using UnityEngine;

public class GearGUI : MonoBehaviour
{
	protected virtual void Awake()
	{
	}

	public virtual void Init(GearEntry gearEntry, Action<GearEntry> gearClickedCallback)
	{
	}

	protected virtual void OnClick(GUI3DOnReleaseEvent evt)
	{
	}

	public virtual void EnableButtons()
	{
	}

	public virtual void DisableButtons()
	{
	}
}
