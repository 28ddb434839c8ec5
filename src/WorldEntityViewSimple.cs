/*
 * Places the view transform between the entity's last simulated position and its current one, by
 * the fraction of a simulation step elapsed. This runs at Init, and every frame when
 * updatePositionEveryFrame is set.
 */
using DeterministicSimulation;
using UnityEngine;

public class WorldEntityViewSimple : WorldEntityView
{
    public bool updatePositionEveryFrame;

    private float lastPositionTime;
    private float lastPositionTimeDelta;

    protected override void OnInit()
    {
        UpdatePosition(true);
    }

    public virtual void Update()
    {
        if (updatePositionEveryFrame)
        {
            UpdatePosition(false);
        }
    }

    public void UpdatePosition(bool firstTime)
    {
        if (simulationView != null && worldTransform != null)
        {
            float interpolationVal;
            float time = Time.time;
            // The fraction is worked out once per frame and reused by later calls in the same
            // frame.
            if (time != lastPositionTime)
            {
                // For example, 0.05 s after the latest simulation time with a delta of 0.1 gives
                // 0.5, halfway; Lerp clamps any value outside 0 to 1.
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
}
