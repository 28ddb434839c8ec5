namespace DeterministicSimulation
{
    public enum WalkDirection
    {
        Forward,
        Backwards
    }

    /*! \class WorldPathWalker
     *  \brief Use this to define different wayes for a entity to walk to a given point.
     *
     * Implement OnStartWalking(), OnUpdateWalking() and OnStopWalking() to provide different
     * implementations. Use WorldPathWalker::UpdateWalking() to update it.
     */
    public abstract partial class WorldPathWalker : SimulationBehavior    
    {
        /// <summary>
        /// A raw fixed-point value, not 1000 units.
        /// </summary>
        public static fint MIN_LOOKAT_DISTANCE = fint.FromRaw(1000);

        protected FVector2 startingPosition;
        protected FVector2 targetPosition; 
        protected SimulationEntity targetEntity;        
        protected bool walking;
        protected WorldTransform worldTransform;

        /*!
         * Automatically update this path walker on SimulationBehavior::Update(). Usefull when using multiple PathWalkers.
         */
        protected bool autoUpdate = true;
        protected fint speed;
        protected int collisionMask;
        protected WalkDirection walkDirection;
        protected bool ignoreDynamicEntitiesWhileWalking = true;

        public bool Walking { get { return walking; } }
                
        protected WorldPathWalker()
        {
        }

        protected override void OnInitDependencies()
        {
            worldTransform = entity.FindComponent<WorldTransform>();
        }

        static WorldPathWalker()
        {
        }
        
        /*!
		 * \brief See if this path walker can walk to the target position.
         */
		protected abstract bool OnFindPath();

        /*!
		 * \brief OnStartWalking.
		 *
         */
        protected abstract void OnStartWalking();

        /*!
		 * \brief OnUpdateWalking.
		 *
         */
        protected abstract void OnUpdateWalking();

        /*!
		 * \brief OnStopWalking.
		 *
         */
        protected abstract void OnStopWalking();

        /// <summary>
        /// A new path is searched only when forced, when idle, or when the target position or
        /// entity changed. Speed, mask and direction are stored anyway and take effect on the
        /// current path.
        /// </summary>
        public void WalkTo(FVector2 targetPosition, SimulationEntity targetEntity, fint speed, int collisionMask, bool force = false, WalkDirection walkDirection = WalkDirection.Forward, bool ignoreDynamicEntitiesWhileWalking = true)
        {
        	bool doRecalculate = (
	        	force || 
	        	Walking == false || 
	        	this.targetPosition != targetPosition ||
	        	this.targetEntity != targetEntity
        	);

        	// Stored before RecalculatePath so OnFindPath sees the new target.
        	this.targetPosition = targetPosition;
	        this.targetEntity = targetEntity;
	        this.speed = speed;
	        this.collisionMask = collisionMask;
	        this.walkDirection = walkDirection;
	        this.ignoreDynamicEntitiesWhileWalking = ignoreDynamicEntitiesWhileWalking;

        	if (doRecalculate)
        	{
				// Recalculate and set nextPosition
				RecalculatePath();
        	}
        }

        public void RecalculatePath()
        {        
            // Stopping first lets OnStopWalking finish the old walk before the new search.
            Stop();
                        
            // The path always starts from the current position.
            startingPosition = worldTransform.position;  

            if (OnFindPath()) {
				walking = true;
            } else {
				walking = false;
            }
            
            // OnStartWalking runs only when a path was found. On failure the walker stays stopped,
            // and no OnStopWalking follows because Stop already ran.
            if (walking) {
				OnStartWalking();
            }
		}

        protected override void OnUpdate()
        {
        	// With autoUpdate off, the owner must call UpdateWalking itself.
        	if (autoUpdate) {
            	UpdateWalking();
			}
        }
        
        /*!
		 * \brief Update and move to the next position (if any).
		 *
         */
        public void UpdateWalking()
        {
            if (walking)
            {
                OnUpdateWalking();
            }
        }

        /*!
         * \brief Stop walking and remove next position (if any).
         *
         */
        public void Stop()
        {
            // Stop does nothing while idle, so OnStopWalking runs at most once per walk.
            if (walking)
            {
                // Cleared before the callback, so a Stop called from OnStopWalking returns at
                // once.
                walking = false;

                OnStopWalking();
            }
        }
    }
}
