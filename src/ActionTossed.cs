/*
 * Plays out a toss the avatar is under. First comes a parabolic flight to the toss position at
 * TOSS_SPEED. For a floor toss, a knockdown follows that lasts the avatar's knockdown time. Last
 * comes a RECOVER_TIME recovery, then Ok. stateTime marks the start of the current state and is
 * reset at each change, so each phase is timed on its own.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionTossed : ActionTreeNode
{
    private static fint RECOVER_TIME = 0.5f;
    public static fint TOSS_SPEED = 8f; // Meters per second
    private static fint GRAVITY = 10; // Meters per second square

    private static fint HALF_GRAVITY = GRAVITY/2;
    
    private TossType tossType;
    private FVector2 moveFrom;
    private FVector2 moveTo;

    private fint moveTime;
    private fint moveVerticalSpeed;
    private fint knockdownTime;

    private ActionTossedState state;
    enum ActionTossedState { Moving, Falling, KnockedDown, Recovering }
    private fint stateTime;

    public ActionTossed()
    { }

    /// <summary>
    /// The toss flies to the avatar's toss position at TOSS_SPEED on an arc that lands when it
    /// gets there.
    /// </summary>
    protected override void OnEnterBehavior()
    {
        Avatar avatar = blackboard.avatar;
        tossType = avatar.TossType;
        moveFrom = avatar.Position;
        moveTo = avatar.TossedToPosition;
        // Flight time is distance divided by speed: 8 meters at TOSS_SPEED 8 gives a 1 second
        // flight.
        moveTime = (moveTo - moveFrom).magnitude / TOSS_SPEED;
        // This makes the arc land at moveTime: with moveTime 1 the height is 5t - 5t², which is
        // zero again at t = 1.
        moveVerticalSpeed = HALF_GRAVITY * moveTime;
        knockdownTime = avatar.TossedKnockdownTime;
        state = ActionTossedState.Moving;
        stateTime = blackboard.Time;
        blackboard.animationInfo.flags = AvatarAnimationFlags.Tossed;
    }

    protected override void OnExitBehavior()
    {
        blackboard.avatar.TossEnded();
    }

    protected override bool OnValidate()
    {
        return blackboard.avatar.IsTossed;
    }

    /// <summary>
    /// Flies, then lies knocked down (a floor toss only), then recovers.
    /// </summary>
    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        fint time = blackboard.Time - stateTime;
        switch (state)
        {
            case ActionTossedState.Moving:
                avatar.Entity.worldTransform.MoveTo(moveTo, TOSS_SPEED * blackboard.DeltaTime);
                if (time < moveTime)
                {
                    avatar.SetVerticalPositionOffset(moveVerticalSpeed * time - HALF_GRAVITY * time * time);
                    return BehaviorState.Running;
                }
                avatar.SetVerticalPositionOffset(0);
                // The landing is reported to the avatar before the knockdown or the recovery
                // starts.
                avatar.TossWaitingOnFloor();
                // Any toss type other than Floor skips the knockdown and goes straight to
                // recovering.
                state = (tossType == TossType.Floor) ? ActionTossedState.KnockedDown : ActionTossedState.Recovering;
                stateTime = blackboard.Time;
                // The same pose is set for both paths and kept through recovery, since no later
                // state changes the flags.
                blackboard.animationInfo.flags = AvatarAnimationFlags.KnockdownFromTossed;
                return BehaviorState.Running;
            case ActionTossedState.KnockedDown:
                if (time >= knockdownTime)
                {
                    state = ActionTossedState.Recovering;
                    stateTime = blackboard.Time;
                }
                return BehaviorState.Running;
            // Only Recovering reaches this line. It stays Running for RECOVER_TIME after the state
            // change, then returns Ok.
            default:
                return (time < RECOVER_TIME) ? BehaviorState.Running : BehaviorState.Ok;
        }
    }
}
