using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks a GUI element by id, for the tutorial's arrow to point at.
/// </summary>
public class TutorialArrowTarget : MonoBehaviour
{
	private static List<TutorialArrowTarget> targets = new List<TutorialArrowTarget>();

	public string id;

	public static TutorialArrowTarget Find(string id)
	{
		return targets.Find(target => target != null && target.id == id);
	}

	public void Awake()
	{
		targets.Add(this);
	}

	public void OnDestroy()
	{
		targets.Remove(this);
	}
}
