using UnityEngine;
using DeterministicSimulation;

public class ActionJump : ActionTreeNode
{    
    /// <summary>
    /// Time spent in the Finish state after landing.
    /// </summary>
    private static fint FINISH_TIME = 0.25f;
    public static fint JUMP_SPEED = 8; // Meters per second
    private static fint GRAVITY = 10; // Meters per second square
    /// <summary>
    /// This is half the gravity, so 5, for the ½·g·t² term of the jump arc.
    /// </summary>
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
    
    protected override void OnEnterBehavior()
    {
    }

    protected override void OnExitBehavior()
    {
    }
    
    protected void UpdateAnimationFlags()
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
