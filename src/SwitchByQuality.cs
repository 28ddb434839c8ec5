/*
 * On Awake, or when EnableByCurrentQuality is called, activates each listed object whose quality
 * exactly equals the current one and deactivates the others. Entries with no object are skipped.
 */
using System;
using UnityEngine;

public class SwitchByQuality : MonoBehaviour
{
	[Serializable]
	public class QualityElement
	{
		public Quality quality;

		public GameObject gameObject;
	}

	public QualityElement[] elements;

	public void Awake()
	{
		EnableByCurrentQuality();
	}

	public void EnableByCurrentQuality()
	{
		foreach (QualityElement element in elements)
		{
			if (element.gameObject != null)
			{
				element.gameObject.SetActive(element.quality == QualityManager.CurrentQuality);
			}
		}
	}
}
