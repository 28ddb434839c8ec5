/*
 * Walks the avatar to the end position stored in its view props. The walk is valid only while
 * those props exist, so it never starts for an avatar without them.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionWalkToEndPosition : ActionWalk
{
    private AvatarEndPosition endPosition;
    private bool walkingToEndPosition;

    public ActionWalkToEndPosition()
        :base()
    {
    }
    
    protected override void OnTargetReached()
    {
        walkingToEndPosition = false;
    }

    protected override void OnTargetNotReached()
    {
        walkingToEndPosition = false;
    }

    protected override void OnExitBehavior()
    {
        walkingToEndPosition = false;
        base.OnExitBehavior();
    }

    /// <summary>
    /// The walk to the end position does not wait for stamina.
    /// </summary>
    protected override void OnEnterBehavior()
    {
        base.OnEnterBehavior();
        walkingToEndPosition = true;
        // This is set on the inherited field and never reset in this class, so it stays on for
        // later runs of this node.
        ignoreStamina = true;
    }

    protected override void OnWalking()
    {
    }

    protected override bool IsTargetValid()
    {
        return blackboard.avatar.AvatarWorldMapViewProps != null;
    }

    protected override FVector2 GetTargetPosition()
    {
        return blackboard.avatar.AvatarWorldMapViewProps.endPosition;
    }

    protected override SimulationEntity GetTargetEntity()
    {
        return null;
    }
}
