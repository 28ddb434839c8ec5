using UnityEngine;

/// <summary>
/// Gold mine screen that shows production, capacity and a collect button.
/// </summary>
public class MinesScreen : BuildingScreen
{
	public GUI3DText productionText;
	public GUI3DText capacityText;
	public GUI3DProgressBar capacityBar;
	public GUI3DText capacityBarText;
	public GUI3DButton collectButton;
	
	/// <summary>
	/// Zero makes the first Update refresh at once.
	/// </summary>
	private float nextUpdateTime = 0.0f;
	
	public override void Awake()
	{
	}

	protected override void OnGui3dInit (GUI3D g)
	{
	}
	
	private void UpdateCoins(bool firstTime)
	{
	}
	
	public override void Update ()
	{
	}
		
	private void OnCollectClick(GUI3DOnReleaseEvent evt)
	{
	}
}
