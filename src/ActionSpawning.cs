/*
 * Plays an avatar's spawn: it falls from SPAWNING_HEIGHT to the ground, shows a falling pose and
 * then an ending pose, and finishes after SPAWNING_TIME, or SPAWNING_TIME_BOSS for a boss. Exit
 * lands the avatar and raises a tutorial spawn event for its team.
 */
using UnityEngine;
using DeterministicSimulation;

public class ActionSpawning : ActionTreeNode
{
    private static fint FALLING_TIME = FInt.CreateFromRaw(1);
    private static fint POST_FALLING_TIME = FInt.CreateFromRaw(1);
    private static fint POST_FALLING_TIME_BOSS = FInt.CreateFromRaw(1);

    public static fint SPAWNING_TIME = 2.5f;
    public static fint SPAWNING_TIME_BOSS = 3;
    public static fint DELAY_TIME = FInt.CreateFromRaw(2);
    
    public static fint SPAWNING_HEIGHT = 4;
    
    private static fint GRAVITY = 10; // Meters per second square
    private static fint HALF_GRAVITY = GRAVITY/2;
   
    public ActionSpawning()
    {        
    }

    /// <summary>
    /// Set on exit and never cleared, so after the first exit, including an aborted one, this node
    /// stops validating.
    /// </summary>
    private bool spawned;
    private fint startTime;

    protected override void OnEnterBehavior()
    {
        // Fall time is measured from enter, so the first offset is the full height.
        startTime = blackboard.Time;
        UpdateVerticalPositionOffset();
    }

    protected override void OnExitBehavior()
    {
        spawned = true;
        blackboard.avatar.SetVerticalPositionOffset(0);
        TutorialManager.Raise((blackboard.avatar.Team == AvatarTeam.Enemy) ? TutorialEventType.HeroEnemySpawned : TutorialEventType.HeroPlayerSpawned, blackboard.avatar.AvatarEntry.Id);
    }

    /// <summary>
    /// Falls from SPAWNING_HEIGHT and stays on the ground.
    /// </summary>
    private void UpdateVerticalPositionOffset()
    {
        fint time = blackboard.Time - startTime;
        // With HALF_GRAVITY 5 the height reaches zero when 5t² = 4, at about 0.89 seconds, and Max
        // keeps it at zero after that.
        blackboard.avatar.SetVerticalPositionOffset(fint.Max(SPAWNING_HEIGHT - HALF_GRAVITY * time * time, 0));
    }

    /// <summary>
    /// Once, when the avatar first runs its tree.
    /// </summary>
    protected override bool OnValidate()
    {
        return spawned == false && blackboard.avatar.IsAlive;
    }

    protected override BehaviorState OnUpdate()
    {
        UpdateVerticalPositionOffset();
        fint time = blackboard.Time - startTime;
        // This is the same landing test as the height offset, so the pose switches to the ending
        // pose at about 0.89 seconds.
        blackboard.animationInfo.flags = (HALF_GRAVITY * time * time < SPAWNING_HEIGHT) ? AvatarAnimationFlags.SpawnFalling : AvatarAnimationFlags.SpawnEnding;
        fint spawningTime = blackboard.avatar.AvatarEntry.IsBoss ? SPAWNING_TIME_BOSS : SPAWNING_TIME;
        return (time < spawningTime) ? BehaviorState.Running : BehaviorState.Ok;
    }
}
