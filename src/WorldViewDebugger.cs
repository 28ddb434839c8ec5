using System.Collections.Generic;
using UnityEngine;
using DeterministicSimulation;

public class WorldViewDebugger : MonoBehaviour {
    Mesh mesh;
    MeshFilter meshFilter;

    /// <summary>
    /// Static and shared by every instance; starts null.
    /// </summary>
    static List<int> triangles = null;

    public void Awake() {
    }

    public void UpdateMesh(World world) {
    }
}
