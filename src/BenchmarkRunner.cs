/*
 * Runs six arithmetic benchmarks once at start-up, each for 100000 iterations. Each one is timed
 * with a stopwatch, and the log gets one line per benchmark with its milliseconds and the sum it
 * produced.
 */
using DeterministicSimulation;
using UnityEngine;

public class BenchmarkRunner : MonoBehaviour {
    const int ITERATIONS = 100000;

    string benchmarkResult;

    /// <summary>
    /// Times each float benchmark against its fixed-point twin; the log gives the time and result of each.
    /// </summary>
    void Start() {
        FTestBenchmark.BenchmarkDelegate[] benchmarks = { FTestBenchmark.BenchmarkSqrtFloat, FTestBenchmark.BenchmarkSqrtFixed, FTestBenchmark.BenchmarkAddFloat, FTestBenchmark.BenchmarkAddFixed, FTestBenchmark.BenchmarkMultFloat, FTestBenchmark.BenchmarkMultFixed };
        benchmarkResult = "";
        foreach (FTestBenchmark.BenchmarkDelegate benchmark in benchmarks) {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            benchmark(ITERATIONS);
            // The method name decides which static result to print: a name ending in Fixed wrote
            // fixedResult, and any other name wrote floatResult.
            bool isFixed = benchmark.Method.Name.EndsWith("Fixed");
            benchmarkResult += benchmark.Method.Name + ": " + watch.ElapsedMilliseconds + " ms, " + (isFixed ? FTestBenchmark.fixedResult.ToString() : FTestBenchmark.floatResult.ToString()) + "\n";
        }
        Debug.Log(benchmarkResult);
    }
}
