/*
 * Pairs a min and a max grid cell; WorldTransform sets both to one cell.
 */
namespace DeterministicSimulation
{
    public struct WorldTransformCells
    {
        public IntVector2 min;
        public IntVector2 max;
    }
}
