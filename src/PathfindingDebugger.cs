/*
 * Editor gizmo view of walker paths. It collects the path walker of each entity reported through
 * EntityAdded and draws every walking A* walker's point list in blue. When the debugger's object
 * is selected, it also draws in yellow the walker chosen by the entity debug views. A new
 * simulation empties the list and the selection.
 */
using System.Collections.Generic;
using UnityEngine;
using DeterministicSimulation;

public class PathfindingDebugger : MonoBehaviour {
    /// <summary>
    /// Static, so the entity debug views can set it without a reference to this component. Null
    /// draws nothing.
    /// </summary>
    public static WorldPathWalker selectedPathWalker;
    public Material lineMaterial;

    List<WorldPathWalker> walkers;

    public void Awake() {
        walkers = new List<WorldPathWalker>();
    }

    public void OnSimulationInitialize(Simulation simulation) {
        walkers.Clear();
        selectedPathWalker = null;
    }

    public void EntityAdded(SimulationEntity entity) {
        WorldPathWalker walker = entity.FindComponent<WorldPathWalker>();
        // Entities without a path walker are not tracked.
        if (walker != null) {
            walkers.Add(walker);
        }
    }

    public void OnDrawGizmos() {
        Gizmos.color = Color.blue;
        foreach (WorldPathWalker walker in walkers) {
            DrawPath(walker);
        }
    }

    public void OnDrawGizmosSelected() {
        Gizmos.color = Color.yellow;
        DrawPath(selectedPathWalker);
    }

    void DrawPath(WorldPathWalker walker) {
        // Only A* walkers that are walking are drawn, and each pair of neighbouring points becomes
        // one line, mapped from simulation to world positions.
        WorldPathWalkerAStar aStar = walker as WorldPathWalkerAStar;
        if (aStar != null && aStar.Walking) {
            WorldMap map = SimulationView.Instance.latestWorldMap;
            for (int i = 1; i < aStar.PathPositions.Count; i++) {
                Gizmos.DrawLine(map.SimPositionToWorldPosition(aStar.PathPositions[i - 1]), map.SimPositionToWorldPosition(aStar.PathPositions[i]));
            }
        }
    }
}
