/*
 * Base for condition leaves. A single Evaluate both gates validation and gives the state, so a
 * condition is never Running: it either fails validation or returns Ok or Fail on the same tick.
 */
using UnityEngine;
using DeterministicSimulation;

public abstract class ConditionTreeNode : BehaviorTreeNode
{    
    protected abstract bool Evaluate();

    protected ConditionTreeNode()
    { }

    protected override void OnExitBehavior()
    { }

    protected override void OnEnterBehavior()
    { }

    protected override bool OnValidate()
    {
        return Evaluate();
    }

    protected override BehaviorState OnUpdate()
    {
        return Evaluate() ? BehaviorState.Ok : BehaviorState.Fail;
    }
}
