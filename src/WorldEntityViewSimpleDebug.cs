/*
 * Interpolates its position every frame, with no switch, between the last simulated and current
 * positions. While playing, it draws gizmos: a blue line across the view when selected, and always
 * a yellow line and sphere one unit along the entity's facing.
 */
using DeterministicSimulation;
using UnityEngine;

public class WorldEntityViewSimpleDebug : WorldEntityView
{
    private float lastPositionTime;
    private float lastPositionTimeDelta;

    protected override void OnInit()
    {
        UpdatePosition(true);
    }

    public virtual void Update()
    {
        UpdatePosition(false);
    }

    public void UpdatePosition(bool firstTime)
    {
        if (simulationView != null && worldTransform != null)
        {
            float interpolationVal;
            float time = Time.time;
            if (time != lastPositionTime)
            {
                // For example, 0.03 s past the latest simulation time with a delta of 0.06 gives
                // 0.5.
                interpolationVal = ((time - simulationView.latestSimulationTime) / simulationView.delta).ToFloat();
                lastPositionTimeDelta = interpolationVal;
                lastPositionTime = time;
            }
            else
            {
                interpolationVal = lastPositionTimeDelta;
            }
            viewTrans.position = Vector3.Lerp(simulationView.latestWorldMap.SimPositionToWorldPosition(worldTransform.lastSimulationPosition), simulationView.latestWorldMap.SimPositionToWorldPosition(worldTransform.position), interpolationVal);
        }
    }

    public void OnDrawGizmosSelected()
    {
        if (Application.isPlaying)
        {
            Color oldColor = Gizmos.color;
            Gizmos.color = Color.blue;
            {
                // Uses view.transform directly, so the view field must be set for this gizmo.
                Transform entityTrans = view.transform;

                // Both points are in the view's local space, from (-0.5, 0, 1) to (1, 0, 0), and
                // are transformed to world space below.
                Vector3 from = Vector3.forward - (Vector3.right * .5f);
                Vector3 to = Vector3.right;

                Gizmos.DrawLine(entityTrans.TransformPoint(from), entityTrans.TransformPoint(to));
            }
            Gizmos.color = oldColor;
        }
    }

    public void OnDrawGizmos()
    {
        if (Application.isPlaying)
        {
            Color oldColor = Gizmos.color;
            Gizmos.color = Color.yellow;
            {
                Transform entityTrans = view.transform;

                Vector3 worldPosition = viewTrans.position;
                Vector3 worldForward = entityTrans.TransformDirection(Vector3.forward);
                float sqrOtherLookDir = worldTransform.forward.sqrMagnitude.ToFloat();
                // The simulation's forward is used when it is non-zero; otherwise the view's own
                // forward is used.
                if (sqrOtherLookDir > 0)
                {
                    worldForward = worldTransform.forward.ToVector3();
                }

                Gizmos.DrawLine(worldPosition, worldPosition + (worldForward));
                Gizmos.DrawSphere(worldPosition + (worldForward), .1f);
            }
            Gizmos.color = oldColor;
        }
    }
}
