/*
 * Steps an entity along its base class's A* point list. Each update makes up to
 * MAX_WALK_ITERATIONS moves toward the point at pathIndex. pathIndex moves to the next point in
 * the walk direction only while every cell between the entity and that point is free. A failed
 * move recalculates the path, and standing on the final point stops the walker.
 */
using System.Collections.Generic;


namespace DeterministicSimulation
{
    public partial class WorldPathWalkerAStarNew : WorldPathWalkerAStar
    {
        /// <summary>
        /// Caps the moves made in one update.
        /// </summary>
        const int MAX_WALK_ITERATIONS = 5;
        static fint IGNORE_DYNAMIC_ENTITIES_DISTANCE_SQR = 1;

        static fint RECALCULATE_PATH_TIME_CLOSE = 0.5f;
        static fint RECALCULATE_PATH_TIME_FAR = 1;

        static fint IGNORE_INFLUENCE_TIME_AFTER_CANT_MOVE = 1;

        int pathIndex;
		/// <summary>
		/// Counts down by one each update while positive. While it is positive, shortcuts are off
		/// and the update ends after the first move.
		/// </summary>
		fint ignoreInfluenceTime;
		
		fint forceIgnoreDynamicEntitiesTime;
		bool ignoreDynamicEntitiesOnOptimize;
		/// <summary>
		/// While positive, counts down by delta each update, and the path is recalculated in the
		/// update where it reaches zero or below.
		/// </summary>
		fint recalculatePathAgainTime;

        public WorldPathWalkerAStarNew()
        {
        }

        static List<WorldTransform> tmpNearTransforms = new List<WorldTransform>();
                
        protected override void OnStartWalking()
        {
        	// Index 0 is where the walker stands, so a forward walk heads first for index 1. A
        	// backward walk's list is reversed, so it starts one before the end. Example: with 4
        	// points, forward starts at 1 and backward at 2.
        	pathIndex = ((walkDirection == WalkDirection.Forward) ? 1 : pathPositions.Count - 2);
        	UpdateNextPathPosition();
        }

		protected override void OnUpdateWalking()
		{        	
			// delta is one over the simulation's deltaTime. It turns speed into the distance of
			// one move and is the amount the recalculation timer counts down by.
			var delta = fint.One / simulation.deltaTime;

            if (recalculatePathAgainTime > 0) {
                recalculatePathAgainTime -= delta;
                if (recalculatePathAgainTime <= 0) {
                    RecalculatePath();
                }
            }
			
			if (ignoreInfluenceTime > 0) {
				ignoreInfluenceTime -= 1;
			}

            // Check if we need to optimize		
            bool optimize = (
                ignoreInfluenceTime <= 0 &&
                ((walkDirection == WalkDirection.Forward) ? pathIndex < (pathPositions.Count - 1) : pathIndex > 0) &&
                (ignoreDynamicEntitiesWhileWalking == false || forceIgnoreDynamicEntitiesTime <= 0)
            );
            
            // The shortcut flag is fixed before the moves. No shortcut runs while
            // ignoreInfluenceTime is positive or once pathIndex is already at the last point in
            // the walk direction.
            for(int i = 0; i < MAX_WALK_ITERATIONS; i++) {                

                // First move
                if (worldTransform.MoveTo(nextPosition, speed * delta) == false) {
                    // A blocked move recalculates the path from the current position. WalkTo with
                    // force set then runs RecalculatePath again with the same target and settings,
                    // and the update ends.
                    RecalculatePath();

                    WalkTo(targetPosition, targetEntity, speed, collisionMask, true, walkDirection, ignoreDynamicEntitiesWhileWalking);

                    break;
                }

                UpdateNextPathPosition();
                
                // Look for better optimized paths                
                if (optimize) {         
					ignoreDynamicEntitiesOnOptimize = (ignoreDynamicEntitiesWhileWalking || forceIgnoreDynamicEntitiesTime > 0);

					// Each pass moves pathIndex one point toward the end while
					// CheckIfCanBetterOptimize finds the cells up to the following point free. It
					// stops at the last point or at the first blocked rectangle, and it runs only
					// when dynamic entities are being ignored.
					while ((ignoreDynamicEntitiesOnOptimize && ((walkDirection == WalkDirection.Forward) ? pathIndex < (pathPositions.Count - 1) : pathIndex > 0)) && CheckIfCanBetterOptimize()) {
						if (walkDirection == WalkDirection.Forward) {
							++pathIndex;
						} else {
							--pathIndex;
						}
						UpdateNextPathPosition();
					}
                }

                if (ignoreInfluenceTime > 0) {
                    break;
                }
                
                // At the final point in the walk direction the walker stops. At an earlier point
                // the loop simply moves again.
                if (worldTransform.IsAt(nextPosition)) {
                    if ((walkDirection == WalkDirection.Forward) ? pathIndex >= (pathPositions.Count - 1) : pathIndex <= 0) {
                        Stop();
                        break;
                    }
                }
            }
        }
                
        /// <summary>
        /// The point after nextPosition can be aimed at directly when every cell of the rectangle
        /// between the walker's cell and that point's cell is free.
        /// </summary>
        bool CheckIfCanBetterOptimize()
        {
            World world = simulation.GetManager<World>();
            // These are the cell coordinates of the walker and of the point after pathIndex; the
            // rectangle checked includes both corners. Example: cells (2,3) and (4,3) check (2,3),
            // (3,3) and (4,3).
            IntVector2 from = world.GetCellPosition(worldTransform.position);
            IntVector2 to = world.GetCellPosition(pathPositions[(walkDirection == WalkDirection.Forward) ? pathIndex + 1 : pathIndex - 1]);

            for (int i = System.Math.Min(from.x, to.x); i <= System.Math.Max(from.x, to.x); i++) {
                for (int j = System.Math.Min(from.y, to.y); j <= System.Math.Max(from.y, to.y); j++) {
                    if (world.GetCell(i, j).cost == WorldCell.COST_INFINITY) {
                        return false;
                    }
                }
            }
            return true;
        }

        void UpdateNextPathPosition()
        {            
			// Copies the point at pathIndex into nextPosition one field at a time.
			var next = nextPosition;
            var positions = this.pathPositions;

            next.x = positions[pathIndex].x;
            next.y = positions[pathIndex].y;

            nextPosition = next;
        }
    }
}
