using UnityEngine;

/// <summary>
/// Debug screen for honor points, drawn through OnGUI.
/// </summary>
public class HonorPointsTester : MonoBehaviour
{
	/// <summary>
	/// Shows the honor progress of a win of 50 points.
	/// </summary>
	private void OnGUI()
	{
		if (GUI.Button(new Rect(10, 10, 200, 40), "Honor +50"))
		{
			int honorPoints = GameManager.Instance.LoginData.playerData.HonorPoints;
			HonorProgressPopup.Show(honorPoints, honorPoints + 50, null, false, true);
		}
	}
}
