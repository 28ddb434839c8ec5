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

	/// <summary>
	/// A paused battle takes no steps; its time stands still.
	/// </summary>
	public bool paused;

	private ExtendablePool<ProjectileView> projectilePool;

	public event System.Action<SimulationView> SimulationCreated;

	public event System.Action<SimulationView> SimulationDestroyed;

	public BattleSimulation BattleSimulation
	{
		get { return battleSimulation; }
	}

	protected override void Initialize()
	{
		avatarViewManager = new AvatarViewManager();
		projectilePool = new ExtendablePool<ProjectileView>(Resources.Load<GameObject>("Views/ProjectileView").GetComponent<ProjectileView>());
		worldView = new GameObject("WorldView").AddComponent<WorldView>();
		Instantiate(Resources.Load("Views/DebrisManager"));
	}

	/// <summary>
	/// The player's heroes use their skills when tapped or from the battle's user events, the enemies
	/// on their own.
	/// </summary>
	public void InitSimulation(BattleData battleConfig, WorldMap newWorldMap, int seed, bool useView)
	{
		worldMap = latestWorldMap = newWorldMap;
		latestSimulationTime = Time.time;
		battleSimulation = new BattleSimulation();
		battleSimulation.InitSimulation(this, battleConfig, newWorldMap, seed, useView, false, true);
		worldView.Init(battleSimulation.Simulation.GetManager<World>(), newWorldMap);
	}

	/// <summary>
	/// The views of the entities go with them, at the end of the frame.
	/// </summary>
	public void DestroySimulation()
	{
		battleSimulation.Destroy();
		battleSimulation = null;
		worldView.Destroy();
		if (SimulationDestroyed != null)
		{
			SimulationDestroyed(this);
		}
	}

	public void SimulationInitialized()
	{
		if (pathDebugger != null)
		{
			pathDebugger.OnSimulationInitialize(battleSimulation.Simulation);
		}
		if (SimulationCreated != null)
		{
			SimulationCreated(this);
		}
	}

	/// <summary>
	/// An avatar gets its avatar view, a projectile a view from the pool, any other world object a
	/// world object view; the battle directors have none.
	/// </summary>
	public void EntityAdded(SimulationEntity entity)
	{
		delta = fint.One / entity.simulation.deltaTime;
		WorldEntityView view;
		Avatar avatar = entity.FindComponent<Avatar>();
		if (avatar != null)
		{
			TutorialManager.Raise((avatar.Team == AvatarTeam.Enemy) ? TutorialEventType.HeroEnemyAdded : TutorialEventType.HeroPlayerAdded, avatar.AvatarEntry.Id);
			view = avatarViewManager.CreateAvatarView(avatar.AvatarViewEntry);
		}
		else if (entity.FindComponent<Projectile>() != null)
		{
			view = projectilePool.Retrieve();
		}
		else if (entity.FindComponent<WorldObject>() != null)
		{
			view = new GameObject("Entity" + entity.id).AddComponent<WorldObjectView>();
		}
		else
		{
			return;
		}
		if (view is ProjectileView == false)
		{
			entity.AddListener(view);
		}
		worldEntityViews[entity.id] = view;
		view.Init(entity, this);
		if (pathDebugger != null)
		{
			pathDebugger.EntityAdded(entity);
		}
	}

	/// <summary>
	/// A projectile's view goes back to its pool; the other views destroy themselves.
	/// </summary>
	public void EntityDestroyed(SimulationEntity entity)
	{
		ProjectileView projectileView = GetEntityView(entity.id) as ProjectileView;
		if (projectileView != null)
		{
			worldEntityViews.Remove(entity.id);
			projectileView.ReturnProjectileToPool();
		}
	}

	public void EntityViewDestroyed(WorldEntityView entityView)
	{
		foreach (KeyValuePair<int, WorldEntityView> pair in worldEntityViews)
		{
			if (pair.Value == entityView)
			{
				worldEntityViews.Remove(pair.Key);
				return;
			}
		}
	}

	public WorldEntityView GetEntityView(int entityId)
	{
		WorldEntityView view;
		worldEntityViews.TryGetValue(entityId, out view);
		return view;
	}

	/// <summary>
	/// The simulation catches up with the frames' time, one tick of delta seconds at a time, until
	/// the battle has ended.
	/// </summary>
	public void UpdateSimulation()
	{
		if (paused)
		{
			latestSimulationTime += Time.deltaTime;
			return;
		}
		while (battleSimulation.EndStats == null && Time.time >= latestSimulationTime + delta)
		{
			latestSimulationTime += delta;
			battleSimulation.Step();
		}
	}
}
