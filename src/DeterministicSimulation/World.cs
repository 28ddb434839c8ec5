using System.Collections.Generic;

#if hsUNITY
using UnityEngine;
#endif

namespace DeterministicSimulation {
    public class WorldParameters {
        public IntVector2 size;
        public WorldMap map;
    }

    public sealed partial class World : SimulationComponentManagerTemplate<WorldTransform> {
	    
		public const int CELL_SIZE_BITS = 1;
		public const int HALF_CELL_SIZE_BITS = CELL_SIZE_BITS + 1;

	    public const int CELLS_PER_METER = 2;

        public const int MAX_SIZE = 128;

        public static fint CELLS_PER_METER_FINT = 2;

        public static fint CELL_SIZE = fint.One / CELLS_PER_METER;
        public static fint HALF_CELL_SIZE = CELL_SIZE / 2;
        public static FVector2 CELL_OFFSET = new FVector2(HALF_CELL_SIZE, HALF_CELL_SIZE);

        static fint MIN_DISTANCE;
        
        IntVector2 size;
        WorldCell[] cells;
        bool cellsWalkRadiusDirty = false;

        struct WorldCollisionInfo {
        	public WorldTransform t1;
        	public WorldTransform t2;
        	public WorldCollisionInfo(WorldTransform t1, WorldTransform t2) {
        		this.t1 = t1;
        		this.t2 = t2;
        	}
        }
        List<WorldCollisionInfo> collisions = new List<WorldCollisionInfo>();

        protected override void OnInit(object parameters) {
        	WorldParameters p = parameters as WorldParameters;
            if (p == null) {
                LogError("WorldParameters required");
                return;
            }

            size = p.size;
            if (size.x <= 0 || size.x > MAX_SIZE ||
                size.y <= 0 || size.y > MAX_SIZE) {
                LogError("World size invalid");
                return;
            }

            cells = new WorldCell[size.x * size.y];
            for (int i = 0; i < size.x; i++) {
                for (int j = 0; j < size.y; j++) {
                    WorldCell cell = WorldCellPool.GetCell();
                    IntVector2 position = new IntVector2(i, j);
                    cell.Init(position);

                    if (p.map != null && p.map.Get(position) == false) {
                        cell.cost = WorldCell.COST_INFINITY;
                    } else {
                        cell.cost = 0;
                    }
                    cells[i + j * size.x] = cell;
                }
            }
            ConnectAllCells();
            UpdateAllCellsWalkRadius();
        }

        public void ConnectAllCells() {
            for(int i = 0; i < size.x; i++) {
                for(int j = 0; j < size.y; j++) {

                    // Up
                    if (j > 0) {
                        cells[i + j * size.x].AddNeighbor(cells[i + (j - 1) * size.x]);
                    }

                    // Right
                    if (i < size.x - 1) {
                        cells[i + j * size.x].AddNeighbor(cells[i + 1 + j * size.x]);
                    }

                    // Down
                    if (j < (size.y - 1)) {
                        cells[i + j * size.x].AddNeighbor(cells[i + (j + 1) * size.x]);
                    }

                    // Left
                    if (i > 0) {
                        cells[i + j * size.x].AddNeighbor(cells[i - 1 + j * size.x]);
                    }
                }
            }
        }

        public void UpdateAllCellsWalkRadius() {
            IntVector2[] closePoints = new IntVector2[] {
                new IntVector2(-1, 0),
                new IntVector2(0, -1),
                new IntVector2(1, 0),
                new IntVector2(0, 1),        
            };

            IntVector2[] centerPoints = new IntVector2[] {
                new IntVector2(0, 0),                
            };

            IntVector2[] midPoints = new IntVector2[] {
                new IntVector2(-2, 0),
                new IntVector2(0, -2),
                new IntVector2(2, 0),
                new IntVector2(0, 2),

                new IntVector2(-1, -1),
                new IntVector2(1, -1),
                new IntVector2(1, 1),
                new IntVector2(-1, 1),
            };

            IntVector2[] farPoints = new IntVector2[] {
                new IntVector2(0, -3),
                new IntVector2(3, 0),
                new IntVector2(0, 3),
                new IntVector2(-3, 0),

                new IntVector2(-1, -2),
                new IntVector2(1, -2),
                new IntVector2(2, -1),
                new IntVector2(2, 1),
                new IntVector2(1, 2),
                new IntVector2(-1, 2),
                new IntVector2(-2, 1),
                new IntVector2(-2, -1),
            };

            for (int i = 0; i < size.x; i++) {
                for (int j = 0; j < size.y; j++) {
                    // The nearest ring with a blocked cell comes last, so its value wins.
                    UpdateCellWalkRadius(cells[i + j * size.x], farPoints, 6);
                    UpdateCellWalkRadius(cells[i + j * size.x], midPoints, 4);
                    UpdateCellWalkRadius(cells[i + j * size.x], closePoints, 2);
                    UpdateCellWalkRadius(cells[i + j * size.x], centerPoints, 1);
                }
            }
        }

        public void UpdateCellWalkRadius(WorldCell cell, IntVector2[] points, int maxDistance) {
            for (int i = 0; i < points.Length; i++) {
                var p = points[i];
                var px = cell.position.x + p.x;
                var py = cell.position.y + p.y;
                if (px >= 0 && px < size.x && py >= 0 && py < size.y) {
                    if (cells[px + py * size.x].cost == WorldCell.COST_INFINITY) {
                        cell.walkRadius = maxDistance;
                        return;
                    }
                }
            }
        }

        protected override void OnDestroy() {
            if (cells != null) {
                for(int i = 0; i < cells.Length; i++) {
                    WorldCellPool.ReturnCell(cells[i]);
                }
                cells = null;
            }
        }

        public void ResetPathFinderFlags(int pathQueryId) {
            if (cells != null) {
                for (int i = 0; i < cells.Length; i++) {
                    cells[i].ResetPathFinderFlags(pathQueryId);
                }
            }
        }

        /*
         * OnUpdateComponents
         */
        protected override void OnUpdateComponents() {
                UpdateAllCellsWalkRadius();

                for (int i = 0; i < components.Count; i++) {
                    components[i].lastSimulationPosition = components[i].position;
                    components[i].UpdateCells(this);
                }
                UpdatePhysics();
        }

        /// <summary>
        /// Solid transforms sharing a cell collide when at least one is dynamic; both are told.
        /// </summary>
        void UpdatePhysics() {
            collisions.Clear();
            for (int i = 0; i < components.Count; i++) {
                WorldTransform t1 = components[i];
                for (int j = i + 1; j < components.Count; j++) {
                    WorldTransform t2 = components[j];
                    if (t1.solid && t2.solid && (t1.isDynamic || t2.isDynamic) && t1.cells.min == t2.cells.min) {
                        collisions.Add(new WorldCollisionInfo(t1, t2));
                    }
                }
            }

            for (int i = 0; i < collisions.Count; i++) {
                collisions[i].t1.CollisionHit(collisions[i].t2);
                collisions[i].t2.CollisionHit(collisions[i].t1);
            }
        }

        public int CellCountX { get { return size.x; } }
        public int CellCountY { get { return size.y; } }

        public WorldCell GetCell(int x, int y) {
            return cells[x + y * size.x];
        }

        public WorldCell GetCell(IntVector2 position) {
            return GetCell(position.x, position.y);
        }

        /// <summary>
        /// Null outside the grid.
        /// </summary>
        public WorldCell GetCell(FVector2 position) {
            IntVector2 p = GetCellPosition(position);
            if (p.x < 0 || p.x >= size.x || p.y < 0 || p.y >= size.y) {
                return null;
            }
            return GetCell(p);
        }

        public IntVector2 GetCellPosition(FVector2 position) {
            return new IntVector2((position.x * CELLS_PER_METER).ToInt(), (position.y * CELLS_PER_METER).ToInt());
        }

        /// <summary>
        /// The nearest cell of the grid to the position.
        /// </summary>
        public IntVector2 GetCellPositionClamped(FVector2 position) {
            IntVector2 p = GetCellPosition(position);
            p.x = System.Math.Max(0, System.Math.Min(size.x - 1, p.x));
            p.y = System.Math.Max(0, System.Math.Min(size.y - 1, p.y));
            return p;
        }

        public FVector2 GetCellCenterPosition(int x, int y) {
            return new FVector2(x * CELL_SIZE, y * CELL_SIZE) + CELL_OFFSET;
        }

        void ForEachCell(IntVector2 min, IntVector2 max, System.Action<IntVector2> action) {
            for (int i = min.x; i <= max.x; i++) {
                for (int j = min.y; j <= max.y; j++) {
                    action(new IntVector2(i, j));
                }
            }
        }

        internal void RegisterComponentInCells(WorldTransform worldTransform) {
            ForEachCell(worldTransform.cells.min, worldTransform.cells.max, delegate (IntVector2 position) {
                GetCell(position).AddWorldTransform(worldTransform);
            });
        }

        internal void UnregisterComponentFromCells(WorldTransform worldTransform) {
            ForEachCell(worldTransform.cells.min, worldTransform.cells.max, delegate(IntVector2 position) {
                GetCell(position).RemoveWorldTransform(worldTransform);
            });
        }
    }
}
