using UnityEngine;

/// <summary>
/// Debug screen for honor points, drawn through OnGUI.
/// </summary>
public class HonorPointsTester : MonoBehaviour
{
	private void OnGUI()
	{
	}
}
