/*
 * Names the kinds of action a battle director issues, and pairs each action with the battleStep at
 * which it was issued, so older actions can be told apart.
 */
using UnityEngine;

public enum BattleDirectorActionType
{
    UseBasicAttack,  
    CounterAttack,
    StandardAttack,  
    DashAttack,
    RageAttack,
    TargetAttack,
    UseSkill,
    GetHit,
}

public class BattleDirectorAction
{
    public BattleDirectorActionType actionType;
    
    public int step;
    
    public BattleDirectorAction(BattleDirectorActionType actionType, int step)
    {
        this.actionType = actionType;
        this.step = step;
    }
}
