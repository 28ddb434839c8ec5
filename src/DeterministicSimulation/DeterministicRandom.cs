/*
 * Seeded random sources for the simulation. DeterministicRandom is a manager that takes its seed
 * from DeterministicRandomParameters at init and draws every value from a multiply-with-carry
 * generator. The same seed and the same order of calls therefore give the same ranges, fixed-point
 * values and shuffles, and ResetSeed rewinds to the first draw of that seed.
 */
using System;
using System.Collections.Generic;

namespace DeterministicSimulation
{
    public class RandomGeneratorLCG
    {
        // http://stackoverflow.com/questions/3062746/special-simple-random-number-generator

        public const uint MaxValue = 0x7fffffff;

        const ulong A = 16807;  // bits 14, 8, 7, 5, 2, 1, 0
        const ulong M = 0x7fffffff; // 2147483647

        ulong originalSeed;
        ulong seed;

        public RandomGeneratorLCG() {
        }

        public void Init(int seed) {
            originalSeed = (ulong) seed;
            this.seed = originalSeed;
        }

        public void Reset() {
            seed = originalSeed;
        }
    }

    /*
     * Multiply-with-carry
     * http://en.wikipedia.org/wiki/Multiply-with-carry
     */
    public class RandomGeneratorMWC
    {
        /// <summary>
        /// Draws span the full unsigned 32-bit range.
        /// </summary>
        public const uint MaxValue = 0xffffffff;
        
        const uint PHI = 0x9e3779b9;
        const ulong A = 18782;    // As low as 698769069ULL or as high as 18782 (since we only need random nums upt to 2^32)
        uint[] Q = new uint[4096];
        uint C;
        uint I;
        uint seed;

        public RandomGeneratorMWC() {
        }

        public void Init(int seed) {
            this.seed = (uint)seed;
            Reset();
        }

        public void Reset() {
            C = 362436;
            I = 4095;
            Q[0] = seed;
            Q[1] = seed + PHI;
            Q[2] = seed + PHI + PHI;

            uint i;
            for (i = 3; i < 4096; i++) {
                // Every entry from 3 on mixes the entries three and two places back with PHI and
                // its own index.
                Q[i] = Q[i - 3] ^ Q[i - 2] ^ PHI ^ i;
            }
        }

        /// <summary>
        /// Complementary multiply-with-carry step over the lag table.
        /// </summary>
        public uint Next() {
            I = (I + 1) & 4095;
            // t is the 64-bit product of A and the table word, plus the carry. Its high word
            // becomes the new carry, and its low word plus that carry is the candidate; when that
            // addition wraps, both are bumped by one.
            ulong t = A * Q[I] + C;
            C = (uint)(t >> 32);
            uint x = (uint)t + C;
            if (x < C) {
                x++;
                C++;
            }
            // The value stored back and returned is 0xfffffffe minus the candidate.
            Q[I] = 0xfffffffe - x;
            return Q[I];
        }
    }

    public class DeterministicRandomParameters
    {
        public int seed;
    }

    public partial class DeterministicRandom : SimulationComponentManager
    {
        /// <summary>
        /// NextFint splits its range into this many equal steps.
        /// </summary>
        public const int MaxValue = 10000;

        /// <summary>
        /// Every value this manager gives comes from this one generator, so the order of calls
        /// across the simulation decides each result.
        /// </summary>
        RandomGeneratorMWC rnd = new RandomGeneratorMWC();

        public DeterministicRandom()
        {
        }

        protected override void OnInit(object parameters) 
        {
            DeterministicRandomParameters p = parameters as DeterministicRandomParameters;
            // A null argument or one of another type logs an error and leaves the generator
            // unseeded.
            if (p == null) {
                LogError("DeterministicRandomParameters required");
                return;
            }

            rnd.Init(p.seed);
        }

        /// <summary>
        /// The draws repeat from the first one of the current seed.
        /// </summary>
        public void ResetSeed()
        {
            rnd.Reset();
        }

        /// <summary>
        /// From min to max, both included.
        /// </summary>
        public int Range(int min, int max)
        {
            // The draw is reduced modulo the span: Range(3, 5) takes Next() % 3 and adds 3. The
            // span max - min + 1 must be positive. Each call uses exactly one draw, even Range(0,
            // 0), which keeps later draws in step.
            return min + (int)(rnd.Next() % (uint)(max - min + 1));
        }

        /// <summary>
        /// From min to max in MaxValue steps, both included.
        /// </summary>
        public fint NextFint(fint min, fint max)
        {
            // The product comes before the division. Example: min 0, max 2 and a draw of 5000 give
            // 0 + 2 * 5000 / 10000 = 1.
            return min + (max - min) * Range(0, MaxValue) / MaxValue;
        }

        /// <summary>
        /// Fisher-Yates from the back: each slot n, from the last down to 1, swaps with a random
        /// slot in 0..n. An array of length L uses L - 1 draws, and one of length 0 or 1 uses none.
        /// </summary>
        public void Shuffle<T>(T[] array) {
            int n = array.Length;
            while (n > 1) {
                n--;
                int k = Range(0, n);
                T value = array[k];
                array[k] = array[n];
                array[n] = value;
            }
        }

        /// <summary>
        /// The same in-place shuffle for a list. For the same length and seed, it uses the same
        /// draws as the array version.
        /// </summary>
        public void Shuffle<T>(List<T> list) {
            int n = list.Count;
            while (n > 1) {
                n--;
                int k = Range(0, n);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }        
    }
}
