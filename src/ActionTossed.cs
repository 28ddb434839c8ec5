using UnityEngine;
using DeterministicSimulation;

public class ActionTossed : ActionTreeNode
{
    /// <summary>
    /// Time spent in Recovering after a knockdown.
    /// </summary>
    private static fint RECOVER_TIME = 0.5f;
    public static fint TOSS_SPEED = 8f; // Meters per second
    private static fint GRAVITY = 10; // Meters per second square

    /// <summary>
    /// This is half the gravity, so 5, for the ½·g·t² term of the toss arc.
    /// </summary>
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
