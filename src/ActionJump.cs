/*
 * Plays out a jump the avatar has already started. Enter stops path walking and fixes a flight
 * from the current position to the jump position. Update moves the avatar along that flight with a
 * parabolic height, then waits FINISH_TIME on landing before returning Ok. Exit clears the height
 * offset and calls JumpEnded, so an aborted jump also lands.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionJump : ActionTreeNode
{    
    private static fint FINISH_TIME = 0.25f;
    public static fint JUMP_SPEED = 8; // Meters per second
    private static fint GRAVITY = 10; // Meters per second square
    private static fint HALF_GRAVITY = GRAVITY/2;
       
    private FVector2 moveFrom;
    private FVector2 moveTo;
    private fint jumpDuration;
    private fint jumpTime;
    private fint moveVerticalSpeed;

    private ActionJumpState state;
    enum ActionJumpState { Moving, Falling, Finish }
    private fint stateTime;

    private JumpType jumpType;


    public ActionJump()
    {}
    
    /// <summary>
    /// The jump flies to the avatar's jump position at JUMP_SPEED on an arc that lands when it gets
    /// there.
    /// </summary>
    protected override void OnEnterBehavior()
    {
        Avatar avatar = blackboard.avatar;
        avatar.pathWalker.Stop();
        jumpType = avatar.JumpType;
        moveFrom = avatar.Position;
        moveTo = avatar.JumpingToPosition;
        // Flight time is distance divided by speed: a 4 meter jump at JUMP_SPEED 8 lasts 0.5
        // seconds.
        jumpDuration = (moveTo - moveFrom).magnitude / JUMP_SPEED;
        // With HALF_GRAVITY 5 and a 0.5 second jump this is 2.5, so the height 2.5t - 5t² returns
        // to zero at t = 0.5 and peaks at 0.3125 when t = 0.25.
        moveVerticalSpeed = HALF_GRAVITY * jumpDuration;
        jumpTime = 0;
        state = ActionJumpState.Moving;
        UpdateAnimationFlags();
    }

    protected override void OnExitBehavior()
    {
        blackboard.avatar.SetVerticalPositionOffset(0);
        blackboard.avatar.JumpEnded();
    }
    
    protected void UpdateAnimationFlags()
    {
        blackboard.animationInfo.flags = (jumpType == JumpType.Far) ? AvatarAnimationFlags.Jump : AvatarAnimationFlags.JumpShort;
    }

    protected override bool OnValidate()
    {
        return blackboard.avatar.IsJumping;
    }

    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        if (state == ActionJumpState.Moving)
        {
            // Jump time is summed from tick lengths, starting at zero on enter, rather than read
            // from the clock.
            jumpTime += blackboard.DeltaTime;
            avatar.Entity.worldTransform.MoveTo(moveTo, JUMP_SPEED * blackboard.DeltaTime);
            if (avatar.JumpLookingAtTarget != null)
                avatar.LookAt(avatar.JumpLookingAtTarget.Position);
            if (jumpTime < jumpDuration)
            {
                avatar.SetVerticalPositionOffset(moveVerticalSpeed * jumpTime - HALF_GRAVITY * jumpTime * jumpTime);
                return BehaviorState.Running;
            }
            avatar.SetVerticalPositionOffset(0);
            state = ActionJumpState.Finish;
            // stateTime holds the end of the landing pause, not its start.
            stateTime = blackboard.Time + FINISH_TIME;
        }
        // This is reached only after landing, because the flight returned Running above. It stays
        // Running until the pause is over.
        return (blackboard.Time < stateTime) ? BehaviorState.Running : BehaviorState.Ok;
    }
}
