/*
 * Base for directors that script a fight between two avatars. The parameters give the pair,
 * subclasses decide validity and what happens each tick, and GetAction hands each avatar its
 * current action. The behavior update runs the subclass step only while the director is valid.
 * Stop clears the pair and the actions, so the manager's Avatar1 null check can recognize a
 * stopped director.
 */
using UnityEngine;
using DeterministicSimulation;

public class  BattleDirectorParameters
{
    public Avatar avatar1;
    public Avatar avatar2;
}

public abstract class BattleDirector : SimulationBehavior
{
    protected Avatar avatar1;
    protected Avatar avatar2;

    protected BattleDirectorAction actionAvatar1;
    protected BattleDirectorAction actionAvatar2;

    /// <summary>
    /// A counter stamped into each issued action. Base OnInit resets it to zero.
    /// </summary>
    protected int battleStep;        

    protected override void OnInit(object parameters)
    {
        BattleDirectorParameters bp = (BattleDirectorParameters) parameters;
        avatar1 = bp.avatar1;
        avatar2 = bp.avatar2;

        battleStep = 0;
    }

    protected abstract void OnUpdateBattleDirector();

    protected abstract bool OnValidateBattleDirector();

    protected sealed override void OnUpdate()
    {        
        if(OnValidateBattleDirector())
            OnUpdateBattleDirector();
    }
    
    public Avatar Avatar1
    {
        get { return avatar1; }
    }

    public Avatar Avatar2
    {
        get { return avatar2; }
    }

    public bool IsValid
    {
        get { return OnValidateBattleDirector(); }
    }

    /// <summary>
    /// The action issued for one of the two avatars, or null.
    /// </summary>
    public virtual BattleDirectorAction GetAction(Avatar avatar)
    {
        // Any avatar other than avatar1 gets avatar2's action.
        return (avatar == avatar1) ? actionAvatar1 : actionAvatar2;
    }

    protected override void OnDestroy()
    {
        avatar1 = null;
        avatar2 = null;

        actionAvatar1 = null;
        actionAvatar2 = null;        
    }

    public void Stop()
    {
        OnDestroy();
    }

}
