using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Avatar debug view with its own Update and path walker debug refresh.
/// </summary>
public class AvatarSimpleViewDebug : WorldEntityViewDebug {
    bool prevSelected;

    public void Update() {
        if ((debugCamera != null) != prevSelected) {
            prevSelected = !prevSelected;
            UpdatePathWalkerDebugData();
        }
    }

    /// <summary>
    /// The selected avatar's walker is the one the pathfinding debugger shows.
    /// </summary>
    void UpdatePathWalkerDebugData() {
        PathfindingDebugger.selectedPathWalker = prevSelected ? worldTransform.Entity.FindComponent<WorldPathWalker>() : null;
    }
}
