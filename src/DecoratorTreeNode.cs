/*
 * Base for single-child decorators; when the decorator exits, a running child exits too.
 */
using UnityEngine;
using DeterministicSimulation;

public abstract class DecoratorTreeNode : BehaviorTreeNodeWithChild
{
    public DecoratorTreeNode()
    {
    }

    protected override void OnEnterBehavior()
    {
    }

    protected override void OnExitBehavior()
    {
        child.Abort();
    }
}
