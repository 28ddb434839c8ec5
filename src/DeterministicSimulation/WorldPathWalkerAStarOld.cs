/*
 * Walks an entity along an A* path. When walking starts, it copies the finder's cell path, makes
 * sure the path begins at the walker's own cell, reverses it for a backward walk, and turns each
 * cell's integer grid coordinates into a point. Each update makes up to 32 moves toward the point
 * at pathIndex, skipping ahead over points the walker already stands on, and stops at the last
 * point. A failed move recalculates the path.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace DeterministicSimulation
{
	public class WorldPathWalkerAStarOld : WorldPathWalkerAStar
	{
		int pathIndex;

        public WorldPathWalkerAStarOld()
        {
        }
		
		protected override void OnStartWalking()
		{
            // Discards the point list the base class built in OnFindPath and rebuilds it from the
            // finder's cells.
            this.pathPositions.Clear();            
            tmpPath.Clear();
            // tmpPath is static and shared by every walker, and it is used only within this call.
            tmpPath.AddRange(this.worldPathFinder.path);            

            // An empty path falls back to the walker's own cell.
            if (tmpPath.Count == 0) {
                tmpPath.Add(simulation.WorldGetCell(worldTransform.position));
            }

            Vector2i firstPosition = new Vector2i(worldTransform.position.x, worldTransform.position.y);
            // When the walker's position does not equal the first cell's coordinates, the walker's
            // own cell is put in front, so index 0 is where it stands.
            if (firstPosition != tmpPath[0].position) {
                tmpPath.Insert(0, simulation.WorldGetCell(worldTransform.position));
            }

            if (walkDirection == WalkDirection.Backwards) {
                tmpPath.Reverse();
            }

            // Index 0 is the start; the first target is index 1, or the start itself when it is the
            // only point.
            pathIndex = Math.Min(1, tmpPath.Count - 1);			

            // Configure positions
            FVector2 tmp;
            for (var i = 0; i < tmpPath.Count; i++) {
                // Each point is the cell's integer grid position, not the centre of the cell.
                tmp.x = tmpPath[i].position.x;
                tmp.y = tmpPath[i].position.y;
                pathPositions.Add(tmp);
            }
            
            if (pathPositions.Count > 0) {
                nextPosition = pathPositions[pathIndex];
            }
		}
		
		void UpdateNextPathPosition()
		{
			nextPosition = pathPositions[pathIndex];
		}

		protected override void OnUpdateWalking()
		{
			// delta is one over the simulation's deltaTime and turns speed into the distance of
			// one move.
			var delta = fint.One / simulation.deltaTime;
			
            const int MAX_ITERATIONS = 32;

            // Skipping ahead is tried only when a point lies beyond pathIndex in the walk
            // direction and dynamic entities are ignored.
            bool checkNextTarget = (
                ((walkDirection == WalkDirection.Forward) ? (pathIndex < (pathPositions.Count - 1)) : (pathIndex > 0)) &&
                (ignoreDynamicEntitiesWhileWalking)
            );

            for (var i = 0; i < MAX_ITERATIONS; i++) {
                // A failed move recalculates the path and ends this update.
                if (worldTransform.MoveTo(nextPosition, speed * delta) == false) {
                    RecalculatePath();
                    return;
                }

                UpdateNextPathPosition();

                // nextNextPosition starts as the current target and becomes the furthest point
                // looked at while skipping.
                FVector2 nextNextPosition = nextPosition;

                // Avoid teleporting to a position and jumping obstacles                
                if (checkNextTarget) {
                    // t walks on from pathIndex while the walker stands at its next position, and
                    // stops at either end of the list; each step it takes moves pathIndex to t.
                    int t = pathIndex;
                    while (checkNextTarget && worldTransform.IsAt(nextPosition))
                    {
                        if (walkDirection == WalkDirection.Forward) {
                            ++t;
                        } else {
                            --t;
                        }

                        if (t >= 0 && t != pathPositions.Count) {                                                     
                            nextNextPosition = pathPositions[t];

                            if (ignoreDynamicEntitiesWhileWalking == false) {
                                // Check empty
                                tmpEntitiesToIgnore.Clear();                                
                                simulation.WorldQueueTransformsInside(tmpEntitiesToIgnore, new FVector3(nextNextPosition.x, worldTransform.position.y, nextNextPosition.y));
                                bool hasDynamicEntities = false;
                                for(var j = 0; j < tmpEntitiesToIgnore.Count; j++) {
                                    var e = tmpEntitiesToIgnore[j];
                                    var transform = e.FindComponent<WorldTransform>();
                                    if (transform != null && transform.isDynamic && transform.solid) {
                                        hasDynamicEntities = true;
                                        break;
                                    }
                                }
                                if (hasDynamicEntities) {

                                } else {
                                    pathIndex = t;
                                    UpdateNextPathPosition();
                                }
                            } else {
                                pathIndex = t;
                                UpdateNextPathPosition();
                            }
                        } else {
                            break;
                        }
                    }                    
                }

                if (simulation.WorldGetCell(worldTransform.position) == simulation.WorldGetCell(nextNextPosition)) {
                    UpdateNextPathPosition();
                }
                                
                // The walker stops once it stands on the last point in the walk direction;
                // otherwise it moves again, up to 32 times per update.
                if (worldTransform.IsAt(nextPosition))
                {
                    if ((walkDirection == WalkDirection.Forward) ? (pathIndex >= (pathPositions.Count - 1)) : (pathIndex <= 0))
                    {
                        Stop();
                        break;
                    }
                }
            }
        }
	}
}
