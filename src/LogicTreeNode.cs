/*
 * Base for AND and OR nodes; when one exits, every running child exits.
 */
using UnityEngine;
using DeterministicSimulation;

public abstract class LogicTreeNode : BehaviorTreeNodeWithChildren
{
    protected LogicTreeNode()
    {
    }

    protected override void OnEnterBehavior()
    {
    }

    protected override void OnExitBehavior()
    {
        AbortChildren(-1);
    }
}
