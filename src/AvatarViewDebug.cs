/*
 * Debug view for a selected avatar. While the base class holds a debug camera, the avatar's path
 * walker becomes the one the pathfinding debugger shows. After the debug GUI, an A* walker's
 * remaining path positions are drawn as yellow GL lines in world space. Selection is read each
 * frame from whether a debug camera exists, and the walker is published only when that changes.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

public class AvatarViewDebug : WorldEntityViewDebug {
    bool prevSelected;
    Material mat;

    static int SAMPLES = 0;

    public void Start() {
        // The inline shader blends by source alpha and turns off depth writes and culling, so
        // lines are drawn from both sides and do not hide what is behind them.
        mat = new Material("Shader \"Lines/Colored Blended\" { SubShader { Pass { Blend SrcAlpha OneMinusSrcAlpha ZWrite Off Cull Off } } }");
    }

    public void Update() {
        // prevSelected tracks whether a debug camera exists. Flipping it on a mismatch runs the
        // update once per selection change rather than every frame.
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

    /// <summary>
    /// Consumes the queue. Each dequeued point is joined to the one before it, so n points give n -
    /// 1 segments. The queue must hold at least one point, or the first Dequeue throws.
    /// </summary>
    void DrawPath(Queue<Vector3> queue, Color color) {
        mat.SetPass(0);
        GL.Begin(GL.LINES);
        GL.Color(color);
        Vector3 from = queue.Dequeue();
        while (queue.Count > 0) {
            Vector3 to = queue.Dequeue();
            GL.Vertex3(from.x, from.y, from.z);
            GL.Vertex3(to.x, to.y, to.z);
            from = to;
        }
        GL.End();
    }

    protected override void OnPostDebugGUI() {
        WorldPathWalkerAStar walker = PathfindingDebugger.selectedPathWalker as WorldPathWalkerAStar;
        if (walker != null && walker.Walking) {
            WorldMap map = SimulationView.Instance.latestWorldMap;
            // Simulation positions are mapped through the latest world map before drawing. The
            // queue is built fresh each call because DrawPath empties it.
            DrawPath(new Queue<Vector3>(walker.PathPositions.ConvertAll(p => map.SimPositionToWorldPosition(p))), Color.yellow);
        }
    }
}
