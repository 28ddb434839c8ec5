/*
 * Walks toward the target without a path search. Each update blends the direct vector to the
 * target with smoothed earlier directions, scales the result by speed and delta, adds a small
 * random jitter, and moves by it. Within a squared distance of 1.5 of the target, the walker stops
 * and turns to face it. Stopping clears both smoothed directions, so the next walk starts from
 * rest.
 */
using System;


namespace DeterministicSimulation
{
    public class WorldPathWalkerFlow : WorldPathWalker
    {
        FVector2 lastDirection;
        FVector2 lastFlowDirection;

        DeterministicRandom random;

        public WorldPathWalkerFlow()
        {
        }

        protected override void OnInitDependencies()
        {
            base.OnInitDependencies();

            random = simulation.GetManager<DeterministicRandom>();

            lastDirection = new FVector2();
            lastFlowDirection = new FVector2();
        }

		/// <summary>
		/// Any target is accepted, so walking always starts.
		/// </summary>
		protected override bool OnFindPath()
		{
			return true;
		}

		protected override void OnStartWalking()
		{
        }
        
		protected override void OnStopWalking()
		{
			lastDirection.x = 0;
			lastDirection.y = 0;
			lastFlowDirection.x = 0;
			lastFlowDirection.y = 0;
		}

        protected override void OnUpdateWalking()
        {
            var delta = fint.One / simulation.deltaTime;

            // With ALPHA at 0.5, each update sets lastFlowDirection to 0.5 of the old value plus
            // 0.5 of the new vector.
            fint ALPHA = 0.5f;
            fint IA = (1 - ALPHA);
            
            fint minDistanceToGoal = 1.5f;

            var position = worldTransform.position;
            FVector2 finalDirection;

            // Squared distance is compared with 1.5, so the walker stops within about 1.22 units
            // of the target.
            if ((position - targetPosition).sqrMagnitude > minDistanceToGoal)
            {
                FVector2 flowDirection = targetPosition - position;

                FVector2 newFlowDirection = lastFlowDirection * ALPHA + flowDirection * IA;
                lastFlowDirection = newFlowDirection;

                // Here the direct vector has weight 1, the smoothed flow weight 2 and
                // lastDirection weight 0, over a total of 3. The vector is not normalised, so it
                // grows with the distance. Example: direct (3,0) and smoothed (1.5,0) give (3 + 3)
                // / 3 = (2,0).
                FVector2 direction = (flowDirection * 1f + lastDirection * 0f + newFlowDirection * 2f) / ((fint)3f);

                finalDirection = new FVector2(direction.x * speed, direction.y * speed);

                // The speed-scaled direction is blended 5 to 4 with the previous one and kept for
                // the next update.
                finalDirection = (finalDirection * 5f + lastDirection * 4f) / (9f);
                lastDirection = finalDirection;

                FVector2 tmpDirection = finalDirection * delta;

                var forceX = tmpDirection.x;
                var forceY = tmpDirection.y;
                if (random != null)
                {
                    // The jitter is at most 0.01 on each axis, as Range(-1000, 1000) / 100000.
                    // Each moving update uses two draws from the deterministic source, so the
                    // jitter repeats with the seed.
                    var randomForceX = ((fint)random.Range(-1000, 1000)) / 100000;
                    var randomForceY = ((fint)random.Range(-1000, 1000)) / 100000;
                    forceX += randomForceX;
                    forceY += randomForceY;
                }

                // The walker moves by the force, unless the cell it leads to is blocked.
                FVector2 force = new FVector2(forceX, forceY);
                worldTransform.MoveTo(position + force, force.magnitude);
            }
            else
            {
                Stop();

                // Stopping inside the radius also turns the entity to face the target.
                worldTransform.LookAt(targetPosition.x, targetPosition.y);
            }
        }
    }
}
