/*
 * Plays out an avatar's death and stays Running for as long as the avatar is dead. In a toss death
 * the body moves toward the toss position at TOSS_SPEED while a parabola sets its height, and then
 * it stays dead. If the avatar is alive again the node returns Ok, and the exit calls TossEnded.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionDead : ActionTreeNode
{
    public static fint TOSS_SPEED = 8; // Meters per second
    private static fint GRAVITY = 10; // Meters per second square

    private static fint HALF_GRAVITY = GRAVITY/2;
    
    private TossType tossType;
    private FVector2 moveFrom;
    private FVector2 moveTo;

    private fint moveTime;
    private fint moveVerticalSpeed;

    private ActionDeadState state;
    enum ActionDeadState { Moving, Falling, Dead }
    private fint stateTime;

    public ActionDead()
    { }

    /// <summary>
    /// A toss death flies to the toss position first; any other death lies down at once.
    /// </summary>
    protected override void OnEnterBehavior()
    {
        Avatar avatar = blackboard.avatar;
        avatar.pathWalker.Stop();
        tossType = avatar.TossType;
        moveFrom = avatar.Position;
        moveTo = avatar.TossedToPosition;
        // Flight time is distance divided by speed: 8 meters at TOSS_SPEED 8 takes 1 second.
        moveTime = (moveTo - moveFrom).magnitude / TOSS_SPEED;
        // The starting vertical speed is chosen so that the height v*t - g/2*t² returns to zero at
        // moveTime. With moveTime 1 and HALF_GRAVITY 5, v is 5, and the peak at t = 0.5 is 1.25.
        moveVerticalSpeed = HALF_GRAVITY * moveTime;
        state = (avatar.DeathType == AvatarDeathType.Toss && avatar.IsTossed) ? ActionDeadState.Moving : ActionDeadState.Dead;
        stateTime = blackboard.Time;
        blackboard.animationInfo.flags = AvatarAnimationFlags.Dead;
    }

    protected override void OnExitBehavior()
    {
        blackboard.avatar.TossEnded();
    }

    protected override bool OnValidate()
    {
        return blackboard.avatar.IsAlive == false;
    }

    /// <summary>
    /// Running for as long as the avatar stays dead.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        if (avatar.IsAlive)
            return BehaviorState.Ok;

        if (state == ActionDeadState.Moving)
        {
            fint time = blackboard.Time - stateTime;
            // The horizontal step is TOSS_SPEED times the tick length, the same speed that
            // moveTime was computed from.
            avatar.Entity.worldTransform.MoveTo(moveTo, TOSS_SPEED * blackboard.DeltaTime);
            if (time < moveTime)
            {
                avatar.SetVerticalPositionOffset(moveVerticalSpeed * time - HALF_GRAVITY * time * time);
            }
            else
            {
                // On landing the height offset is set back to the ground, so no value from the
                // last point of the arc remains.
                avatar.SetVerticalPositionOffset(0);
                state = ActionDeadState.Dead;
            }
        }
        return BehaviorState.Running;
    }
}
