namespace DeterministicSimulation
{
    public class WorldTransform : WorldMetadata
    {
        public FVector2 position;
        public FVector2 lastSimulationPosition;
        public FVector2 forward;

        public bool solid;
        public bool isDynamic;

        public WorldTransformCells cells;

        public WorldTransform()
        {
        }

        public bool MoveTo(FVector2 targetPosition, fint distance)
        {
            return false;
        }

        public bool IsAt(FVector2 targetPosition)
        {
            return false;
        }

        public void LookAt(fint x, fint y)
        {
        }
    }
}
