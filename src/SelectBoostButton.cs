using UnityEngine;


/// <summary>
/// Boost entry in the selection list, with a marker for boosts the player has not seen yet.
/// </summary>
public class SelectBoostButton : BoostGUI
{
	public GUI3DObject background;

	public GameObject newContainer;
	
	public void ShowNew()
	{
	}

	public void HideNew()
	{
	}
}
