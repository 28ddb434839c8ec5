/*
 * A priority queue of WorldCells for the pathfinder, stored as an implicit binary tree in a list.
 * Every write goes through Place, which keeps each cell's priorityQueuePosition equal to its
 * index. Because of that, Update can start sifting from the cell's own slot without searching for
 * it. Push appends a cell and sifts it up. Pop takes the root and sifts the last cell down into
 * the gap.
 */
using System.Collections.Generic;

namespace DeterministicSimulation
{
    /// <summary>
    /// Binary min-heap of cells ordered by costPathfinder; each cell keeps its slot in
    /// priorityQueuePosition.
    /// </summary>
    public class PriorityQueuePathFinder
    {
        List<WorldCell> heap = new List<WorldCell>();

        public PriorityQueuePathFinder()
        {
        }

        public void Clear()
        {
            heap.Clear();
        }

        public void Push(WorldCell cell)
        {
            // The index must be set before Update runs, because Update starts from
            // priorityQueuePosition.
            cell.priorityQueuePosition = heap.Count;
            heap.Add(cell);
            Update(cell);
        }

        /// <summary>
        /// Restores the order after the cell's cost went down.
        /// </summary>
        public void Update(WorldCell cell)
        {
            int i = cell.priorityQueuePosition;
            // The parent of index i is (i - 1) / 2; for example, index 4 has parent 1. Parents are
            // moved down until the cell fits, and the cell is written only once, at the end.
            while (i > 0 && heap[(i - 1) / 2].costPathfinder > cell.costPathfinder) {
                Place(heap[(i - 1) / 2], i);
                i = (i - 1) / 2;
            }
            Place(cell, i);
        }

        public WorldCell Pop()
        {
            // On an empty heap the list indexer throws. The popped cell keeps its stale
            // priorityQueuePosition.
            WorldCell first = heap[0];
            WorldCell last = heap[heap.Count - 1];
            heap.RemoveAt(heap.Count - 1);

            int i = 0;
            int count = heap.Count;
            while (i * 2 + 1 < count) {
                int child = i * 2 + 1;
                if (child + 1 < count && heap[child + 1].costPathfinder < heap[child].costPathfinder) {
                    child++;
                }
                // The descent stops at a child of equal cost, so ties never move further down.
                if (heap[child].costPathfinder >= last.costPathfinder) {
                    break;
                }
                Place(heap[child], i);
                i = child;
            }
            // If only one cell was in the heap, last was the cell just popped, so it is not put
            // back.
            if (count > 0) {
                Place(last, i);
            }
            return first;
        }

        void Place(WorldCell cell, int i)
        {
            heap[i] = cell;
            cell.priorityQueuePosition = i;
        }
    }
}
