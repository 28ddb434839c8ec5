using UnityEngine;
using DeterministicSimulation;

public class ActionJumpIntoBattle : ActionTreeNode
{
    private static fint MIN_DISTANCE = FInt.one;

    public ActionJumpIntoBattle()
    {        
    }

    private bool jumped;

    protected void UpdateAnimationFlags(JumpType jumpType)
    {
        blackboard.animationInfo.flags = (jumpType == JumpType.Far) ? AvatarAnimationFlags.Jump : AvatarAnimationFlags.JumpShort;
    }

    /// <summary>
    /// Once, when the nearest enemy is farther than MIN_DISTANCE.
    /// </summary>
    protected override bool OnValidate()
    {
        Avatar avatar = blackboard.avatar;
        Avatar enemy = avatar.avatarsManager.GetNearestEnemy(avatar, avatar.Position, AvatarTargetQueryFlags.None, null);
        return jumped == false && enemy != null && (enemy.Position - avatar.Position).sqrMagnitude > MIN_DISTANCE * MIN_DISTANCE;
    }

    /// <summary>
    /// Starts a jump that lands MIN_DISTANCE short of the nearest enemy; a jump of more than a
    /// second's flight is far.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        Avatar enemy = avatar.avatarsManager.GetNearestEnemy(avatar, avatar.Position, AvatarTargetQueryFlags.None, null);
        FVector2 toPosition = enemy.Position + (avatar.Position - enemy.Position).normalized * MIN_DISTANCE;
        JumpType jumpType = ((toPosition - avatar.Position).magnitude > ActionJump.JUMP_SPEED) ? JumpType.Far : JumpType.Close;
        avatar.Jump(toPosition, jumpType, enemy);
        UpdateAnimationFlags(jumpType);
        jumped = true;
        return BehaviorState.Ok;
    }
}
