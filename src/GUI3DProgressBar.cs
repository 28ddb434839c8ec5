using UnityEngine;

public class GUI3DProgressBar : GUI3DObject
{
	/// <summary>
	/// The filled part, from 0 (empty) to 1 (full).
	/// </summary>
	public float Progress;
}
