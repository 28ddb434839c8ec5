/*
 * Pairs of micro-benchmarks that compare float with the fint type on square root, repeated
 * addition and multiplication. Each runs its loop the given number of times and stores its final
 * sum in a static field, which the caller reads after the call.
 */
namespace DeterministicSimulation
{
    public class FTestBenchmark
    {
        /// <summary>
        /// Every benchmark here has this shape and takes only an iteration count.
        /// </summary>
        public delegate void BenchmarkDelegate(int iterations);

        /// <summary>
        /// What the last float and fixed benchmarks computed, kept so the work is not optimised away.
        /// </summary>
        public static float floatResult;
        public static fint fixedResult;

        public static void BenchmarkSqrtFloat(int iterations)
        {
            float sum = 0;
            for (int i = 0; i < iterations; i++)
            {
                // Sums the square roots of 0 to iterations - 1, computed in double and cast to
                // float at each step.
                sum += (float)System.Math.Sqrt(i);
            }
            floatResult = sum;
        }

        public static void BenchmarkSqrtFixed(int iterations)
        {
            fint sum = 0;
            for (int i = 0; i < iterations; i++)
            {
                sum += fint.Sqrt(i);
            }
            fixedResult = sum;
        }

        public static void BenchmarkAddFloat(int iterations)
        {
            float sum = 0;
            for (int i = 0; i < iterations; i++)
            {
                // Adds a constant quarter, so the sum is iterations / 4, which is 25000 for 100000
                // iterations.
                sum += 0.25f;
            }
            floatResult = sum;
        }

        public static void BenchmarkAddFixed(int iterations)
        {
            fint sum = 0;
            // The quarter is made by dividing one by 4, to match the float constant 0.25.
            fint quarter = fint.One / 4;
            for (int i = 0; i < iterations; i++)
            {
                sum += quarter;
            }
            fixedResult = sum;
        }

        public static void BenchmarkMultFloat(int iterations)
        {
            float sum = 0;
            for (int i = 0; i < iterations; i++)
            {
                // i % 100 cycles through 0..99, and each cycle adds 4950 * 0.75 = 3712.5. With
                // 100000 iterations, that is 1000 cycles and an exact total of 3712500.
                sum += (i % 100) * 0.75f;
            }
            floatResult = sum;
        }

        public static void BenchmarkMultFixed(int iterations)
        {
            fint sum = 0;
            // Three quarters, made as one times 3 and then divided by 4.
            fint factor = fint.One * 3 / 4;
            for (int i = 0; i < iterations; i++)
            {
                sum += (i % 100) * factor;
            }
            fixedResult = sum;
        }
    }
}
