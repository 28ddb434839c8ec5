/*
 * One square of the world grid. It holds its position, up to eight neighbour links, a movement
 * cost where COST_INFINITY means blocked, a walk radius, lists of what occupies it, and scratch
 * fields the A* path finder writes during a search. The scratch fields are reset lazily per query
 * id, so a new search clears only cells whose stored id differs from its own. Solid transforms go
 * to childs and non-solid ones to metadatas.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeterministicSimulation
{
    public sealed partial class WorldCell {

        public const int MAX_NEIGHBORS = 8;

        /// <summary>
        /// Cost of a blocked cell. The path finder never enters a cell with this cost, and World
        /// gives it to cells the map marks as not walkable.
        /// </summary>
        public static readonly fint COST_INFINITY = int.MaxValue;
		
		// GRID
		public IntVector2 position;
		/// <summary>
		/// Fixed array of MAX_NEIGHBORS slots. Only the first neighborsCount entries are live, and
		/// they are kept packed at the front.
		/// </summary>
		public WorldCell[] neighbors;
		public int neighborsCount;
		public fint cost;

        public List<WorldTransform> childs;
        public List<WorldMetadata> metadatas;
        public List<CoverPoint> coverPoints;

        /// <summary>
        /// World writes 6, 4, 2 or 1 here, depending on the nearest ring around the cell that holds
        /// a blocked cell; 1 means the cell itself is blocked. Init resets it to 0.
        /// </summary>
        public int walkRadius;

        /// <summary>
        /// The query these scratch fields belong to; ResetPathFinderFlags compares it with the
        /// current query.
        /// </summary>
        private int pathQueryId;
        /// <summary>
        /// The score from the start plus the heuristic to the goal, written by the path finder when
        /// it queues the cell.
        /// </summary>
        public fint costPathfinder;
        public bool inOpenSet;
        public bool inClosedSet;
        public fint scoreFromStart;
        public WorldCell cameFrom;
        public int priorityQueuePosition;

        public void Init(IntVector2 position) {
            this.position = position;           
			
			// WorldCell
			neighbors = new WorldCell[MAX_NEIGHBORS];
			neighborsCount = 0;

            walkRadius = 0;

            // for components            
            childs = new List<WorldTransform>();
            metadatas = new List<WorldMetadata>();
            coverPoints = new List<CoverPoint>();
        }

        public void Clear() {
            childs.Clear();
        }

        public void Disconnect() {
			// Unlinks the cell on both sides: each neighbour drops this cell from its own array,
			// and then this array is emptied.
			for(var i = 0; i < neighborsCount; i++)
            {
				var n = neighbors[i];
                if (n != null)
                {
					n.RemoveNeighbor(this);
					neighbors[i] = null;
                }
			}
			neighborsCount = 0;
		}

		public void AddNeighbor(WorldCell neighbor) {
			// Throws once all eight slots are used. World's four-way linking adds at most four.
			if (neighborsCount >= MAX_NEIGHBORS) {
                throw new Exception("Too many neighbors");
            }
			neighbors[neighborsCount++] = neighbor;
		}
		
		public void RemoveNeighbor(WorldCell neighbor) {
			// Array.IndexOf gives -1 for a cell that is not linked, and the index overload treats
			// -1 as nothing to do.
			var neighborIndex = Array.IndexOf(neighbors, neighbor);
			RemoveNeighbor(neighborIndex);
		}

        public void RemoveNeighbor(int neighborIndex) {
            if (neighborIndex < 0) {
                return;
            }
            // Shifts the later entries down by one to keep the live ones packed, then clears the
            // freed last slot. Example: with a count of 4, removing index 1 moves entries 2 and 3
            // to 1 and 2 and nulls slot 3.
            neighborsCount--;
            for (int i = neighborIndex; i < neighborsCount; i++) {
                neighbors[i] = neighbors[i + 1];
            }
            neighbors[neighborsCount] = null;
        }

        public void AddCoverPoint(CoverPoint coverPoint) {
            coverPoints.Add(coverPoint);
        }

        public void ResetPathFinderFlags(int pathQueryId) {
            // A cell already reset for this query keeps its state, so repeat calls in one search
            // change nothing. A new id clears cameFrom and both set flags. The scores are left
            // alone because the path finder writes them before it reads them.
            if (this.pathQueryId == pathQueryId) {
                return;
            }
            this.pathQueryId = pathQueryId;
            // >> PathFinder
            cameFrom = null;
            inOpenSet = false;
            inClosedSet = false;
        }

        public void AddWorldTransform(WorldTransform worldTransform) {
            // Solid and non-solid transforms go to separate lists. The Contains checks keep each
            // list free of duplicates, so registering a transform on the same cell again does
            // nothing.
            if (worldTransform.solid) {
                if (childs.Contains(worldTransform) == false) {
                    childs.Add(worldTransform);
                }
            } else {
                if (metadatas.Contains(worldTransform) == false) {
                    metadatas.Add(worldTransform);
                }    
            }
        }

        public void RemoveWorldTransform(WorldTransform worldTransform) {
            // The list searched follows the transform's current solid flag, so removal finds the
            // transform only if that flag is the same as when it was added.
            if (worldTransform.solid) {
                childs.Remove(worldTransform);
            } else {
                metadatas.Remove(worldTransform);
            }
        }
    }
}
