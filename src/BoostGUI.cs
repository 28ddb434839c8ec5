/*
 * One boost slot: Init stores the entry and click callback and activates the slot, and OnClick
 * passes the entry to the callback when one was given.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BoostGUI : MonoBehaviour
{
	private BoostEntry boostEntry;
	private Action<BoostEntry> boostClickedCallback;

	/// <summary>
	/// The active boosts go to the first slots; the other slots are hidden.
	/// </summary>
	public static void ShowBoosts(BoostGUI[] boosts, List<ActiveBoostData> activeBoosts)
	{
		// Example: with 4 slots and 2 active boosts, slots 0 and 1 are shown without a click
		// callback and slots 2 and 3 are hidden; boosts beyond the slot count are not shown.
		for (int i = 0; i < boosts.Length; i++)
		{
			if (i < activeBoosts.Count)
			{
				boosts[i].Init(BoostMasterList.Instance.GetEntry(activeBoosts[i].BoostId), null);
			}
			else
			{
				boosts[i].Hide();
			}
		}
	}

	public virtual void Init(BoostEntry boostEntry, Action<BoostEntry> boostClickedCallback)
	{
		this.boostEntry = boostEntry;
		this.boostClickedCallback = boostClickedCallback;
		gameObject.SetActive(true);
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
	}

	protected virtual void OnClick(GUI3DOnReleaseEvent evt)
	{
		if (boostClickedCallback != null)
		{
			boostClickedCallback(boostEntry);
		}
	}
}
