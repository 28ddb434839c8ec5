/*
 * Gives an entity a fixed-point position and facing, and keeps its registration in the World's
 * grid cells. MoveTo steps toward a target and refuses any step that lands outside the world or on
 * a cell whose cost is COST_INFINITY. UpdateCells registers the transform in the one cell under
 * its position and moves it only when that cell changes. OnDestroy undoes the registration.
 * CollisionHit passes a hit to the entity's components that implement WorldTransformListener.
 */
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

        /// <summary>
        /// This is set only after a first RegisterComponentInCells. OnDestroy and UpdateCells read
        /// it to avoid unregistering a transform that was never registered.
        /// </summary>
        bool registered;

        public WorldTransform()
        {
        }

        protected override void OnDestroy()
        {
            if (registered) {
                simulation.GetManager<World>().UnregisterComponentFromCells(this);
            }
        }

        /// <summary>
        /// Moves at most distance toward targetPosition, ending exactly on it when close enough.
        /// Returns false, without moving, when the new position is outside the world or blocked.
        /// </summary>
        public bool MoveTo(FVector2 targetPosition, fint distance)
        {
            FVector2 direction = targetPosition - position;
            fint length = direction.magnitude;
            FVector2 newPosition = targetPosition;
            if (length > distance) {
                // From (0, 0) toward (3, 4) with distance 1, the length is 5, so the new position
                // is (0.6, 0.8).
                newPosition = position + direction * (distance / length);
            }

            WorldCell cell = simulation.WorldGetCell(newPosition);
            // The blocked check looks only at the destination cell, not at the cells passed on the
            // way.
            if (cell == null || cell.cost == WorldCell.COST_INFINITY) {
                return false;
            }

            // A zero-length move keeps the old facing, so no division by zero happens. The facing
            // changes only after the move has been accepted.
            if (length > 0) {
                forward = direction / length;
            }
            position = newPosition;
            return true;
        }

        public bool IsAt(FVector2 targetPosition)
        {
            // This is exact raw equality. It works after arrival because MoveTo ends exactly on
            // the target.
            return position == targetPosition;
        }

        public void LookAt(fint x, fint y)
        {
            FVector2 direction = new FVector2(x, y) - position;
            if (direction != FVector2.zero) {
                forward = direction.normalized;
            }
        }

        /// <summary>
        /// Registers the transform in the cell it stands on, moving it when the cell changed.
        /// </summary>
        internal void UpdateCells(World world)
        {
            // The position is clamped, so a transform always maps to some cell of the world.
            IntVector2 cell = world.GetCellPositionClamped(position);
            if (registered && cells.min == cell) {
                return;
            }

            // Unregistering happens while cells still names the old cell, before the fields below
            // are overwritten.
            if (registered) {
                world.UnregisterComponentFromCells(this);
            }
            cells.min = cell;
            cells.max = cell;
            world.RegisterComponentInCells(this);
            registered = true;
        }

        internal void CollisionHit(WorldTransform other)
        {
            // Every component of the entity is checked, including this one if it implements the
            // listener.
            for (int i = 0; i < entity.components.Count; i++) {
                WorldTransformListener listener = entity.components[i] as WorldTransformListener;
                if (listener != null) {
                    listener.OnCollisionHit(other);
                }
            }
        }
    }
}
