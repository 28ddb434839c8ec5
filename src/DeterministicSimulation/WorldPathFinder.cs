/*
 * Finds grid paths between two simulation positions with A*. FindPath maps both positions to
 * cells, searches over the cells' neighbour links with a shared priority queue, and writes the
 * result into the public path list, which walkers read right after a successful call. Per-cell
 * search state lives on the cells and is invalidated by raising a static query id.
 */
using System.Collections.Generic;

namespace DeterministicSimulation
{
    public class WorldPathFinder : SimulationComponentManager
    {
        World world;
        int openSetCount = 0;

        public List<WorldCell> path = new List<WorldCell>();

        /// <summary>
        /// Static and only ever incremented, so each search by any finder gets a fresh id and
        /// treats cells touched by earlier searches as untouched.
        /// </summary>
        static int pathQueryId;

        public WorldPathFinder()
        {
        }

        /// <summary>
        /// One queue shared by every finder, created on first use and cleared at the start of each
        /// search.
        /// </summary>
        static PriorityQueuePathFinder scorePlusHeuristicFromStartQueue = null;

        protected override void OnInitDependencies()
        {
        	world = simulation.GetManager<World>();
        }

		protected override void OnInit (object parameters)
		{
		}

        /// <summary>
        /// A* over the cells' four-way links, one step costing 1 plus the cell's cost; blocked
        /// cells are never entered. On success path holds the cells from start to goal.
        /// </summary>
        public bool FindPath(FVector2 from, FVector2 to)
        {
            path.Clear();
            WorldCell start = world.GetCell(from);
            WorldCell goal = world.GetCell(to);
            // A start or goal off the grid, or a blocked goal, fails at once with path left empty.
            // A blocked start is still searched from.
            if (start == null || goal == null || goal.cost == WorldCell.COST_INFINITY) {
                return false;
            }

            // Invalidates every cell's search flags for the new id before anything is pushed.
            world.ResetPathFinderFlags(++pathQueryId);
            if (scorePlusHeuristicFromStartQueue == null) {
                scorePlusHeuristicFromStartQueue = new PriorityQueuePathFinder();
            }
            PriorityQueuePathFinder queue = scorePlusHeuristicFromStartQueue;
            queue.Clear();

            start.scoreFromStart = 0;
            // The start's priority is the heuristic alone, because its score from the start is 0.
            start.costPathfinder = Heuristic(start, goal);
            start.inOpenSet = true;
            queue.Push(start);
            // openSetCount follows the number of cells in the queue, so the loop ends when the
            // queue is empty.
            openSetCount = 1;

            while (openSetCount > 0) {
                WorldCell current = queue.Pop();
                current.inOpenSet = false;
                openSetCount--;

                if (current == goal) {
                    // Follows cameFrom from the goal back to the start, whose cameFrom the reset
                    // cleared, then reverses the list. When the start is the goal, the path is
                    // that single cell.
                    for (WorldCell cell = goal; cell != null; cell = cell.cameFrom) {
                        path.Add(cell);
                    }
                    path.Reverse();
                    return true;
                }
                current.inClosedSet = true;

                for (int i = 0; i < current.neighborsCount; i++) {
                    WorldCell neighbor = current.neighbors[i];
                    if (neighbor.inClosedSet || neighbor.cost == WorldCell.COST_INFINITY) {
                        continue;
                    }
                    // Each step costs 1 plus the cost of the cell entered, so with all costs at 0
                    // the score counts steps. Example: from a start at (0,0) toward a goal at
                    // (3,0), neighbour (1,0) scores 1 and gets priority 1 + 2 = 3.
                    fint score = current.scoreFromStart + 1 + neighbor.cost;
                    // A queued cell keeps its route unless this one is strictly cheaper. When it
                    // is cheaper, the cell's priority is updated in place rather than pushed
                    // twice.
                    if (neighbor.inOpenSet && score >= neighbor.scoreFromStart) {
                        continue;
                    }
                    neighbor.cameFrom = current;
                    neighbor.scoreFromStart = score;
                    neighbor.costPathfinder = score + Heuristic(neighbor, goal);
                    if (neighbor.inOpenSet) {
                        queue.Update(neighbor);
                    } else {
                        neighbor.inOpenSet = true;
                        queue.Push(neighbor);
                        openSetCount++;
                    }
                }
            }
            // The open set ran out, so no unblocked route reaches the goal, and path stays empty.
            return false;
        }

        static fint Heuristic(WorldCell a, WorldCell b)
        {
            // Manhattan distance in cells. With World's four-way links, every step costs at least
            // 1, so this never overestimates the remaining cost.
            return System.Math.Abs(a.position.x - b.position.x) + System.Math.Abs(a.position.y - b.position.y);
        }
    }
}
