using System;
using UnityEngine;

public class BoostGUI : MonoBehaviour
{
	public virtual void Init(BoostEntry boostEntry, Action<BoostEntry> boostClickedCallback)
	{
	}

	public virtual void Hide()
	{
	}

	protected virtual void OnClick(GUI3DOnReleaseEvent evt)
	{
	}
}
