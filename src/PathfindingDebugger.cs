using System.Collections.Generic;
using UnityEngine;
using DeterministicSimulation;

public class PathfindingDebugger : MonoBehaviour {
    /// <summary>
    /// Static: one selected walker is shared by every debugger instance.
    /// </summary>
    public static WorldPathWalker selectedPathWalker;
    public Material lineMaterial;

    List<WorldPathWalker> walkers;

    public void Awake() {
    }

    public void OnSimulationInitialize(Simulation simulation) {
    }

    public void EntityAdded(SimulationEntity entity) {
    }

    public void OnDrawGizmos() {
    }

    public void OnDrawGizmosSelected() {
    }
}
