using UnityEngine;
using System.Collections.Generic;
using DeterministicSimulation;

public class ActionAttackTarget : ActionTreeNode
{
    private fint firstAttackDelay;
    private fint postAttackTime;
    private fint nextAttackTime;

    private AttackInfo nextAttackInfo;
    private DamageInfo nextAttackDamage;
    private AvatarAnimationFlags nextAttackAnimationFlags;
    private fint nextAttackPostDelay;

    private bool waitingAttackDelay;

    private int maxAttacks;
    private int attacks;
    private int attackRepetitions = 0;

    private bool waitingForComboStart;

    int currentComboStep;

    /// <summary>
    /// With the default, the number of attacks is effectively unbounded.
    /// </summary>
    public ActionAttackTarget(int maxAttacks = int.MaxValue)
    {
        this.maxAttacks = maxAttacks;
    }

    /// <summary>
    /// This list is static, so it is shared by every instance of the node.
    /// </summary>
    private static List<Avatar> tmpMultishotTargets = null;    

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
