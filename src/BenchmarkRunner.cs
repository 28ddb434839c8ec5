using UnityEngine;

/// <summary>
/// Unity calls Start once, so the benchmarks run once per component.
/// </summary>
public class BenchmarkRunner : MonoBehaviour {
    string benchmarkResult;

    void Start() {
    }
}
