/*
 * Shows the world's blocked cells as a flat mesh on this object. UpdateMesh rebuilds the mesh from
 * scratch, with one square for each cell whose cost is COST_INFINITY. Awake adds the MeshFilter
 * and the empty mesh it fills.
 */
using System.Collections.Generic;
using UnityEngine;
using DeterministicSimulation;

public class WorldViewDebugger : MonoBehaviour {
    Mesh mesh;
    MeshFilter meshFilter;

    /// <summary>
    /// Static and reused between calls, and cleared each time; the vertex list is new on every
    /// call.
    /// </summary>
    static List<int> triangles = null;

    public void Awake() {
        meshFilter = gameObject.AddComponent<MeshFilter>();
        mesh = new Mesh();
        meshFilter.mesh = mesh;
    }

    /// <summary>
    /// One quad a little over the floor for each blocked cell.
    /// </summary>
    public void UpdateMesh(World world) {
        List<Vector3> vertices = new List<Vector3>();
        if (triangles == null) {
            triangles = new List<int>();
        }
        triangles.Clear();
        // Half a cell in world units, so each quad covers its cell exactly; with two cells per
        // metre that is 0.25.
        float half = World.HALF_CELL_SIZE.ToFloat();
        for (int x = 0; x < world.CellCountX; x++) {
            for (int y = 0; y < world.CellCountY; y++) {
                if (world.GetCell(x, y).cost == WorldCell.COST_INFINITY) {
                    FVector2 center = world.GetCellCenterPosition(x, y);
                    Vector3 c = new Vector3(center.x.ToFloat(), 0.05f, center.y.ToFloat());
                    // The indices are taken before the four corners are added, so vertices.Count
                    // is the first new corner, and the triangles are corners 0-1-2 and 0-2-3.
                    // Example: the second blocked cell uses 4, 5, 6 and 4, 6, 7.
                    triangles.AddRange(new int[] { vertices.Count, vertices.Count + 1, vertices.Count + 2, vertices.Count, vertices.Count + 2, vertices.Count + 3 });
                    vertices.Add(c + new Vector3(-half, 0, -half));
                    vertices.Add(c + new Vector3(-half, 0, half));
                    vertices.Add(c + new Vector3(half, 0, half));
                    vertices.Add(c + new Vector3(half, 0, -half));
                }
            }
        }
        // Vertices are set first, so the new triangle indices fit the new vertex count when the
        // triangles are assigned.
        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles.ToArray();
    }
}
