namespace DeterministicSimulation
{
    public class FTestBenchmark
    {
        /// <summary>
        /// Every benchmark takes an iteration count, so the float and fixed variants run the same
        /// amount of work.
        /// </summary>
        public delegate void BenchmarkDelegate(int iterations);

        public static void BenchmarkSqrtFloat(int iterations)
        {
        }

        public static void BenchmarkSqrtFixed(int iterations)
        {
        }

        public static void BenchmarkAddFloat(int iterations)
        {
        }

        public static void BenchmarkAddFixed(int iterations)
        {
        }

        public static void BenchmarkMultFloat(int iterations)
        {
        }

        public static void BenchmarkMultFixed(int iterations)
        {
        }
    }
}
