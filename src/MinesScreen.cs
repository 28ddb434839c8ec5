/*
 * The mine building screen. It shows the production per hour, the capacity, and the coins gathered
 * up to the current server time as a bar and a number. The values refresh once a second and after
 * each collect reply.
 */
using UnityEngine;

public class MinesScreen : BuildingScreen
{
	public GUI3DText productionText;
	public GUI3DText capacityText;
	public GUI3DProgressBar capacityBar;
	public GUI3DText capacityBarText;
	public GUI3DButton collectButton;
	
	private float nextUpdateTime = 0.0f;
	
	public override void Awake()
	{
		base.Awake();
		collectButton.AddEventListener<GUI3DOnReleaseEvent>(OnCollectClick);
	}

	protected override void OnGui3dInit (GUI3D g)
	{
		base.OnGui3dInit(g);
		UpdateCoins(true);
	}
	
	private void UpdateCoins(bool firstTime)
	{
		MinesData mines = (MinesData)building;
		int coins = mines.GetCoins(GameServer.Instance.ServerTime);
		productionText.Text = mines.coinsProductionPerHour.ToString();
		capacityText.Text = mines.coinsCapacity.ToString();
		// Float division: 250 coins of 1000 capacity gives 0.25.
		capacityBar.Progress = (float)coins / mines.coinsCapacity;
		capacityBarText.Text = coins.ToString();
		// Sets the next refresh one second later.
		nextUpdateTime = Time.time + 1;
	}
	
	public override void Update ()
	{
		base.Update();
		if (building != null && Time.time >= nextUpdateTime)
		{
			UpdateCoins(false);
		}
	}
		
	private void OnCollectClick(GUI3DOnReleaseEvent evt)
	{
		// Refreshes after the reply, successful or not.
		GameServer.Instance.CollectMineGold(GameServer.Instance.ServerTime, ok => UpdateCoins(false));
	}
}
