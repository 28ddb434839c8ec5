/*
 * Static free list of WorldCell objects shared by every world. GetCell reuses the most recently
 * returned cell or makes a new one, ReturnCell puts a cell back, and PreCreate fills the pool
 * ahead of time. Reused cells keep their old fields, so callers call Init on them, as World does.
 */
using System.Collections.Generic;

namespace DeterministicSimulation
{
    public class WorldCellPool
    {
        static List<WorldCell> pool = new List<WorldCell>();

        public WorldCellPool()
        {
        }

        public static void ReturnCell(WorldCell cell) {
            pool.Add(cell);
        }

        public static WorldCell GetCell() {
            if (pool.Count == 0) {
                return new WorldCell();
            }
            WorldCell cell = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
            return cell;
        }

        public static void PreCreate(int size) {
            for(var i = 0; i < size; i++) {
                pool.Add(new WorldCell());
            }
        }
    }
}
