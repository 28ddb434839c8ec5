using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Singleton that implements ISimulationListener, receiving SimulationInitialized, EntityAdded and
/// EntityDestroyed.
/// </summary>
public class SimulationView : MonoBehaviorSingleton<SimulationView>, ISimulationListener
{
	public PathfindingDebugger pathDebugger;

	public WorldView worldView;

	private WorldMap worldMap;

	private BattleSimulation battleSimulation;

	/// <summary>
	/// Created by the field initializer, so it exists before Initialize or any callback runs. With
	/// int keys it holds at most one view per key.
	/// </summary>
	private Dictionary<int, WorldEntityView> worldEntityViews = new Dictionary<int, WorldEntityView>();

	private AvatarViewManager avatarViewManager;

	public fint latestSimulationTime;

	public fint delta;

	public WorldMap latestWorldMap;

	protected override void Initialize()
	{
	}

	public void InitSimulation(BattleData battleConfig, WorldMap newWorldMap, int seed, bool useView)
	{
	}

	public void DestroySimulation()
	{
	}

	public void SimulationInitialized()
	{
	}

	public void EntityAdded(SimulationEntity entity)
	{
	}

	public void EntityDestroyed(SimulationEntity entity)
	{
	}

	public void EntityViewDestroyed(WorldEntityView entityView)
	{
	}

	public void UpdateSimulation()
	{
	}
}
