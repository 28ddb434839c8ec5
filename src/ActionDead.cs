using UnityEngine;
using DeterministicSimulation;

public class ActionDead : ActionTreeNode
{
    /// <summary>
    /// Horizontal speed of the death toss, in meters per second.
    /// </summary>
    public static fint TOSS_SPEED = 8; // Meters per second
    private static fint GRAVITY = 10; // Meters per second square

    /// <summary>
    /// This is half the gravity, so 5, for the ½·g·t² term of the fall.
    /// </summary>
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

    protected override void OnEnterBehavior()
    {
    }

    protected override void OnExitBehavior()
    {
    }

    protected override bool OnValidate()
    {
        return false;
    }

    protected override BehaviorState OnUpdate()
    {
        return BehaviorState.Fail;
    }
}
