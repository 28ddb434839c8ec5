/*
 * Settings for a world transform: starting position and rotation, cell footprint, flags for
 * moving, solidity and dynamics, dynamic radius, cell blocking and collision mask.
 */
namespace DeterministicSimulation
{
    public sealed class WorldTransformParameters
    {
        public FVector2 position;
        public fint rotation;

        public IntVector2 cellSize;
        
        public bool canMove;
        public bool solid;
        public bool isDynamic;

        public fint dynamicRadius;
        public bool blockCell;

        public int collisionMask;
    }
}
