using UnityEngine;
using DeterministicSimulation;

public class ActionSpawning : ActionTreeNode
{
    private static fint FALLING_TIME = FInt.CreateFromRaw(1);
    private static fint POST_FALLING_TIME = FInt.CreateFromRaw(1);
    private static fint POST_FALLING_TIME_BOSS = FInt.CreateFromRaw(1);

    /// <summary>
    /// The boss spawn takes 3 time units instead of 2.5.
    /// </summary>
    public static fint SPAWNING_TIME = 2.5f;
    public static fint SPAWNING_TIME_BOSS = 3;
    public static fint DELAY_TIME = FInt.CreateFromRaw(2);
    
    public static fint SPAWNING_HEIGHT = 4;
    
    private static fint GRAVITY = 10; // Meters per second square
    /// <summary>
    /// This is half the gravity, so 5, used for the fall from SPAWNING_HEIGHT.
    /// </summary>
    private static fint HALF_GRAVITY = GRAVITY/2;
   
    public ActionSpawning()
    {        
    }

    protected override void OnEnterBehavior()
    {        
    }

    protected override void OnExitBehavior()
    {
    }

    private void UpdateVerticalPositionOffset()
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
