namespace DeterministicSimulation
{
    public class PriorityQueuePathFinder
    {
        public PriorityQueuePathFinder()
        {
        }
    }
}
