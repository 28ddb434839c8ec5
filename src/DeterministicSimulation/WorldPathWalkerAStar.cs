using System.Collections.Generic;


namespace DeterministicSimulation
{
    public abstract class WorldPathWalkerAStar : WorldPathWalker
    {
		protected WorldPathFinder worldPathFinder;
		protected FVector2 nextPosition;

		protected static List<SimulationEntity> tmpEntitiesToIgnore;
		/// <summary>
		/// Static scratch list shared by every walker; its contents are valid only within one call.
		/// </summary>
		protected static List<WorldCell> tmpPath = new List<WorldCell>();
		protected List<FVector2> pathPositions = new List<FVector2>();
		
		protected override void OnInitDependencies ()
		{
			// Base first, so worldTransform is set before subclasses use it.
			base.OnInitDependencies();

			worldPathFinder = simulation.GetManager<WorldPathFinder>();			
		}						
                
		protected override bool OnFindPath()
		{
			return false;
		}

		protected override void OnStopWalking()
		{
		}
	}
}
