/*
 * Base for leaf actions. It provides empty enter and exit hooks that an action overrides only as
 * needed.
 */
using UnityEngine;
using DeterministicSimulation;

public abstract class ActionTreeNode : BehaviorTreeNode
{
    protected ActionTreeNode()
    { }

    protected override void OnEnterBehavior()
    { }

    protected override void OnExitBehavior()
    { }
}
