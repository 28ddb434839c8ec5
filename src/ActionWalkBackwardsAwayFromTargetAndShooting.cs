using UnityEngine;
using DeterministicSimulation;

public class ActionWalkBackwardsAwayFromTargetAndShooting : ActionWalk
{    
    FVector2 lastTargetPosition;

    public ActionWalkBackwardsAwayFromTargetAndShooting()
        :base()
    {}
}
