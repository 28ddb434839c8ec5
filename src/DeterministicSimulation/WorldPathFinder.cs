using System.Collections.Generic;

namespace DeterministicSimulation
{
    public class WorldPathFinder : SimulationComponentManager
    {
        World world;
        int openSetCount = 0;

        public List<WorldCell> path = new List<WorldCell>();

        /// <summary>
        /// Static, so query ids stay distinct across every finder instance.
        /// </summary>
        static int pathQueryId;

        public WorldPathFinder()
        {
        }

        /// <summary>
        /// Static queue shared by all finders; starts null.
        /// </summary>
        static PriorityQueuePathFinder scorePlusHeuristicFromStartQueue = null;

        protected override void OnInitDependencies()
        {
        	world = simulation.GetManager<World>();
        }

		protected override void OnInit (object parameters)
		{
		}
    }
}
