/*
 * Decides whether the potential target should replace the current one. A living candidate wins
 * over a missing or dead target; otherwise it wins only when it is nearer by more than
 * MIN_SWITCH_DISTANCE.
 */
using UnityEngine;
using DeterministicSimulation;

public class ConditionPotentialTargetBetterThanTarget : ConditionTreeNode
{
    public ConditionPotentialTargetBetterThanTarget() 
    {        
    }

    protected override bool Evaluate()
    {
        WorldObject potentialTarget = blackboard.potentialTarget;
        WorldObject target = blackboard.target;
        if (potentialTarget == null || potentialTarget == target || potentialTarget.IsAlive == false)
            return false;
        if (target == null || target.IsAlive == false)
            return true;

        // A nearer attacker is only worth the switch when it is nearer by the minimum distance.
        FVector2 position = blackboard.avatar.Position;
        // With the target 10 meters away, a candidate at 7.9 meters wins and one at 8 meters does
        // not.
        return (potentialTarget.Position - position).magnitude + ActionSelectBestAttackerAsPotentialTarget.MIN_SWITCH_DISTANCE < (target.Position - position).magnitude;
    }
}
