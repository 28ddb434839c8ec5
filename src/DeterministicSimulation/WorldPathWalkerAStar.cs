/*
 * Base class for walkers that follow an A* path. On a path request it asks WorldPathFinder for the
 * cells between the starting and target positions and turns them into a list of points, which
 * subclasses step through while walking. The list is emptied when walking stops, and PathPositions
 * exposes it to the debug views.
 */
using System.Collections.Generic;


namespace DeterministicSimulation
{
    public abstract class WorldPathWalkerAStar : WorldPathWalker
    {
		protected WorldPathFinder worldPathFinder;
		protected FVector2 nextPosition;

		/// <summary>
		/// Static scratch lists shared by every walker of this kind.
		/// </summary>
		protected static List<SimulationEntity> tmpEntitiesToIgnore;
		protected static List<WorldCell> tmpPath = new List<WorldCell>();
		protected List<FVector2> pathPositions = new List<FVector2>();

		public List<FVector2> PathPositions { get { return pathPositions; } }
		
		protected override void OnInitDependencies ()
		{
			base.OnInitDependencies();

			worldPathFinder = simulation.GetManager<WorldPathFinder>();			
		}						
                
		/// <summary>
		/// The positions run from the start, through the path's cell centres, to the target;
		/// reversed for a backwards walk.
		/// </summary>
		protected override bool OnFindPath()
		{
			pathPositions.Clear();
			if (worldPathFinder.FindPath(startingPosition, targetPosition) == false) {
				return false;
			}

			World world = simulation.GetManager<World>();
			pathPositions.Add(startingPosition);
			// The first and last cells are skipped because the exact start and target positions
			// take their places. Example: cells A, B, C give start, centre of B, target; a
			// one-cell path gives just start and target.
			for (int i = 1; i < worldPathFinder.path.Count - 1; i++) {
				IntVector2 cell = worldPathFinder.path[i].position;
				pathPositions.Add(world.GetCellCenterPosition(cell.x, cell.y));
			}
			pathPositions.Add(targetPosition);

			// After the reverse, index 0 is the target and the last index is the start, so
			// backward walkers step through the list from the end.
			if (walkDirection == WalkDirection.Backwards) {
				pathPositions.Reverse();
			}
			return true;
		}

		protected override void OnStopWalking()
		{
			pathPositions.Clear();
		}
	}
}
