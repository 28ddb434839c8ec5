/*
 * Base MonoBehaviour for map entities, bound to a SimulationEntity and notified through the
 * ISimulationEntityListener method EntityDestroyed. The public Update, Init and EntityDestroyed
 * methods are paired with the protected virtual OnUpdate, OnInit and OnEntityDestroyed for
 * subclasses to override.
 */
using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Makes Unity run Awake and Update in the editor as well as in play mode.
/// </summary>
[ExecuteInEditMode]
public class WorldMapEntity : MonoBehaviour, ISimulationEntityListener
{
	public int gridSizeX;
	public int gridSizeY;
	public bool nonWalkableEditor;
	public bool destroyAfterGettingTemplate;
	protected SimulationEntity simulationEntity;
	protected WorldTransform worldTransform;
	protected Transform trans;
	public virtual void Awake()
	{
	}
	public void Update()
	{
	}
	protected virtual void OnUpdate()
	{
	}
	public void SnapPosition()
	{
	}
	public void Init(SimulationEntity simulationEntity)
	{
	}
	protected virtual void OnInit()
	{
	}
	public void EntityDestroyed(SimulationEntity entity)
	{
	}
	protected virtual void OnEntityDestroyed()
	{
	}
}
