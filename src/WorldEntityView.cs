/*
 * Base view that pairs a Unity object with a simulation entity. Init stores the entity, its world
 * transform and the simulation view, calling OnInit only when the entity changes. When the entity
 * reports destruction after Init, the view runs OnEntityDestroyed and destroys its game object;
 * Unity's OnDestroy then runs OnEntityViewDestroyed and tells the simulation view. Subclasses hook
 * into these three virtuals.
 */
using DeterministicSimulation;
using UnityEngine;

public abstract class WorldEntityView : MonoBehaviour, ISimulationEntityListener
{
    public GameObject view;
    protected SimulationView simulationView;
    protected SimulationEntity simulationEntity;
    protected WorldTransform worldTransform;

    [HideInInspector]
    public Transform trans;
    [HideInInspector]
    public Transform viewTrans;

    public virtual void Awake()
    {
        trans = transform;
        // Without a separate view object, the root transform is moved instead.
        viewTrans = (view != null) ? view.transform : trans;
    }

    public void ShowDebugComponent()
    {
        gameObject.AddComponent<WorldEntityViewDebug>();
    }

    public void Init(SimulationEntity simulationEntity, SimulationView simulationView)
    {
        this.worldTransform = simulationEntity.worldTransform;

        this.simulationView = simulationView;

        // Calling Init again with the same entity refreshes the transform and view but skips
        // OnInit.
        if (this.simulationEntity != simulationEntity)
        {
            this.simulationEntity = simulationEntity;

            OnInit();
        }
    }

    protected virtual void OnInit() 
    {
    }

    public void EntityDestroyed(SimulationEntity entity)
    {
		if (simulationView != null)
		{
            OnEntityDestroyed();
    
        	Destroy(gameObject);
		}
    }

    protected virtual void OnEntityDestroyed()
    {

    }

    protected virtual void OnEntityViewDestroyed()
    {
    }

    public void OnDestroy()
    {
        OnEntityViewDestroyed();
        
        // A view destroyed before Init, as a running enemy's, has no simulation view.
        if (simulationView != null)
        {
            simulationView.EntityViewDestroyed(this);
        }
    }

    public void SnapToFloor()
    {
        viewTrans.position = new Vector3(viewTrans.position.x, 0, viewTrans.position.z);
    }

    public virtual void PreLoadAssets()
    {
    }
}
