/*
 * Targets the nearest enemy, or only the nearest one in range when onlyInRange is set, and saves
 * the previous target in lastTarget. If no enemy is found it fails and leaves the target
 * unchanged.
 */
using UnityEngine;

public class ActionSelectNewTarget : ActionTreeNode
{
    bool onlyInRange;

    public ActionSelectNewTarget(bool onlyInRange)
    {
        this.onlyInRange = onlyInRange;
    }

    protected override bool OnValidate()
    {
        return blackboard.avatar.IsAlive;
    }

    protected override BehaviorState OnUpdate()
    {
        Avatar avatar = blackboard.avatar;
        Avatar target = avatar.avatarsManager.GetNearestEnemy(avatar, avatar.Position,
            onlyInRange ? AvatarTargetQueryFlags.InRange : AvatarTargetQueryFlags.None, null);
        if (target == null)
            return BehaviorState.Fail;

        blackboard.lastTarget = blackboard.target;
        blackboard.target = target;
        return BehaviorState.Ok;
    }
}
