/*
 * Creates and retires melee duels between pairs of avatars. Each tick the manager first ends
 * directors that are no longer valid: it releases both avatars and destroys the director's entity.
 * It then pairs any two melee avatars that target each other, within the first one's weapon reach,
 * under a new BattleDirectorMelee. The directors update as simulation behaviors and issue attack,
 * counterattack and get-hit actions. The avatars' trees read those actions through GetAction and
 * ConditionBattleDirectorActionType.
 */
using UnityEngine;
using System.Collections.Generic;
using DeterministicSimulation;

public class BattleDirectorManager : SimulationComponentManagerTemplate<BattleDirector>
{    
    private AvatarsManager avatarsManager;    

    protected override void OnInit(object parameters)
    {
    }

    protected override void OnInitDependencies()
    {
        avatarsManager = simulation.GetManager<AvatarsManager>();
    }

    /// <summary>
    /// Ends the directors that are no longer valid, then pairs two melee avatars that target each
    /// other within reach under a new melee director. The directors update as behaviors.
    /// </summary>
    protected override void OnUpdateComponents()
    {
        for (int i = 0; i < components.Count; i++)
        {
            BattleDirector battleDirector = components[i];
            // A stopped director has null avatars, and this null check keeps IsValid from being
            // evaluated on it.
            if (battleDirector.Avatar1 != null && !battleDirector.IsValid)
            {
                // Both avatars are released before Stop, because Stop sets Avatar1 and Avatar2 to
                // null.
                battleDirector.Avatar1.FollowBattleDirector(null);
                battleDirector.Avatar2.FollowBattleDirector(null);
                battleDirector.Stop();
                battleDirector.DestroySelfEntity();
            }
        }

        List<Avatar> avatars = avatarsManager.Avatars;
        for (int i = 0; i < avatars.Count; i++)
        {
            Avatar avatar = avatars[i];
            // A target that is not an avatar becomes null here, and CanFollowMeleeDirector rejects
            // null.
            Avatar opponent = avatar.behaviorTree.blackboard.target as Avatar;
            // Reach is checked only from this avatar's weapon. After pairing, both avatars follow
            // a director, so when the loop reaches the opponent it fails CanFollowMeleeDirector
            // and no second director is made.
            if (CanFollowMeleeDirector(avatar) && CanFollowMeleeDirector(opponent) &&
                opponent.behaviorTree.blackboard.target == avatar && avatar.ActiveWeapon.IsInRange(opponent))
            {
                MeleeBattleDirectorParameters parameters = new MeleeBattleDirectorParameters();
                parameters.avatar1 = avatar;
                parameters.avatar2 = opponent;
                // The director is created immediately so it can be handed to both avatars on the
                // same tick.
                BattleDirector battleDirector = simulation.AddEntityImmediately<BattleDirectorMelee>(parameters, true);
                avatar.FollowBattleDirector(battleDirector);
                opponent.FollowBattleDirector(battleDirector);
            }
        }
    }

    bool CanFollowMeleeDirector(Avatar avatar)
    {
        // Null, dead, already paired and non-melee avatars cannot join a duel.
        return avatar != null && avatar.IsAlive && avatar.FollowingBattleDirector == null && avatar.ActiveWeapon.isMeleeWeapon;
    }
}

/* MELEE */

public class MeleeBattleDirectorParameters : BattleDirectorParameters
{}

/// <summary>
/// Scripts a melee duel as a stream of actions. avatar1Data and avatar2Data hold each side's next
/// allowed attack time, its chance bags and its current attack action. The base actionAvatar1 and
/// actionAvatar2 hold get-hit actions. Every issued action is stamped with battleStep, which then
/// increments.
/// </summary>
public class BattleDirectorMelee : BattleDirector
{    
    private fint waitTime;

    private DeterministicRandom random;

    private class BattleDirectorMeleeAvatarData
    {
        public Avatar avatar;
        /// <summary>
        /// The simulation time after which this side may be picked to attack. It starts at zero, so
        /// either side can attack on the first update.
        /// </summary>
        public fint canAttackTime;

        /// <summary>
        /// Consulted on each attack: when it hits, the attack is a CounterAttack, otherwise a
        /// UseBasicAttack.
        /// </summary>
        public BingoBagChance blockMeleeChance;
        /// <summary>
        /// Consulted only while no sidewalk avatar has been chosen.
        /// </summary>
        public BingoBagChance sidewalkChance;

        /// <summary>
        /// Set by StartAttack, and cleared by UpdateActions once battleStep has moved past it.
        /// </summary>
        public BattleDirectorAction action;
    }
    
    /// <summary>
    /// The side whose attack was issued last. While it is set, no new attack starts until
    /// waitingAttackAvatarTime, which is 2 seconds after that attack.
    /// </summary>
    private Avatar waitingAttackAvatar;
    private fint waitingAttackAvatarTime;

    /// <summary>
    /// Once set, it is never cleared in this class, so a sidewalk avatar is chosen at most once per
    /// director.
    /// </summary>
    private Avatar waitingSidewalkAvatar;

    /// <summary>
    /// The side given the last get-hit action. It blocks new get-hit rolls for 1 second.
    /// </summary>
    private Avatar waitingUsePowerAvatar;
    private fint waitingUsePowerAvatarTime;

    private BattleDirectorMeleeAvatarData avatar1Data;
    private BattleDirectorMeleeAvatarData avatar2Data;

    /// <summary>
    /// Bounds of the random extra wait added to each side's attack time.
    /// </summary>
    private readonly fint waitPostShotTimeMin = 0.75f;
    private readonly fint waitPostShotTimeMax = 0.95f;

    /// <summary>
    /// base.OnInit is not called, so battleStep keeps its field default of zero. The parameters
    /// must be MeleeBattleDirectorParameters or the cast throws.
    /// </summary>
    protected override void OnInit(object parameters)
    {
        MeleeBattleDirectorParameters meleeBattleDirectorParameters = (MeleeBattleDirectorParameters) parameters;

        avatar1 = meleeBattleDirectorParameters.avatar1;
        avatar2 = meleeBattleDirectorParameters.avatar2;

        avatar1Data = new BattleDirectorMeleeAvatarData();
        avatar2Data = new BattleDirectorMeleeAvatarData();
    }

    /// <summary>
    /// Relies on OnInit having already created both data objects.
    /// </summary>
    protected override void OnInitDependencies()
    {
        random = simulation.GetManager<DeterministicRandom>();

        avatar1Data.avatar = avatar1;
        avatar2Data.avatar = avatar2;

        avatar1Data.blockMeleeChance = new BingoBagChance(50);
        avatar1Data.sidewalkChance = new BingoBagChance(30);

        avatar2Data.blockMeleeChance = new BingoBagChance(avatar1Data.blockMeleeChance);
        avatar2Data.sidewalkChance = new BingoBagChance(avatar1Data.sidewalkChance);
    }

    /// <summary>
    /// The order matters. The attack time of an avatar whose attack was just issued is refreshed
    /// first, stale actions are cleared next, and only then are new actions issued.
    /// </summary>
    protected override void OnUpdateBattleDirector()
    {        
        // With attackFrequency 2, a side whose attack is refreshed at time 10 may attack again
        // from somewhere between 11.75 and 11.95.
        var attackFrequency = 2.0f;
        var time = Simulation.fixedTime;

        // The refresh happens on the update after StartAttack, while the new action is still set
        // and the old canAttackTime has already passed.
        if (avatar1Data.action != null && avatar1Data.canAttackTime < time)
        {            
            avatar1Data.canAttackTime = time + (attackFrequency / 2) + random.NextFint(waitPostShotTimeMin, waitPostShotTimeMax);
        }

        if(avatar2Data.action != null && avatar2Data.canAttackTime < time)
        {
            avatar2Data.canAttackTime = time + (attackFrequency / 2) + random.NextFint(waitPostShotTimeMin, waitPostShotTimeMax);            
        }

        // Each action took battleStep before the increment, so any action issued before this
        // update is cleared here. An attack action is therefore visible to GetAction only until
        // the next update.
        UpdateActions();

        if (waitingAttackAvatar != null)
        {
            if (actionAvatar1 != null && actionAvatar2 != null)
            {
                // A get-hit on avatar1, while both base actions exist, ends the attack wait early.
                if (actionAvatar1.actionType == BattleDirectorActionType.GetHit)
                {
                    waitingAttackAvatar = null;
                }
            }
        }


        if (waitingAttackAvatar == null || waitingAttackAvatarTime < Simulation.fixedTime)
        {
            // When both sides are free, a draw between 1 and 100 picks one: 50 or more goes to
            // avatar1.
            if (avatar1Data.canAttackTime < Simulation.fixedTime && avatar2Data.canAttackTime < Simulation.fixedTime)
            {
                if (random.NextFint(1, 100) >= 50)
                {
                    StartAttack(avatar1Data);
                }
                else
                {
                    StartAttack(avatar2Data);
                }
            }
            else if (avatar1Data.canAttackTime < Simulation.fixedTime)
            {
                StartAttack(avatar1Data);
            }
            else if (avatar2Data.canAttackTime < Simulation.fixedTime)
            {
                StartAttack(avatar2Data);
            }            
        }

        // Get-hit rolls: 20% for avatar1, otherwise 20% for avatar2, so avatar2 gets one on 16% of
        // rolls.
        if (waitingUsePowerAvatar == null || waitingUsePowerAvatarTime < Simulation.fixedTime)
        {
            fint getHit1SkillActivationProbability = 20;
            fint getHit2SkillActivationProbability = 20;

            if(random.NextFint(0, 100) < getHit1SkillActivationProbability)
            {
                // Stored in the base fields, which UpdateActions never clears, so GetAction
                // returns it whenever that side has no attack action.
                actionAvatar1 = new BattleDirectorAction(BattleDirectorActionType.GetHit, battleStep);
                battleStep += 1;
                waitingUsePowerAvatar = avatar1;

                waitingUsePowerAvatarTime = Simulation.fixedTime + 1;
            }
            else if(random.NextFint(0, 100) < getHit2SkillActivationProbability)
            {
                actionAvatar2 = new BattleDirectorAction(BattleDirectorActionType.GetHit, battleStep);
                battleStep += 1;
                waitingUsePowerAvatar = avatar2;

                waitingUsePowerAvatarTime = Simulation.fixedTime + 1;
            }
        }

        // Only the chosen side is recorded here; no action type in this class issues a sidewalk.
        if (waitingSidewalkAvatar == null)
        {
            if (avatar1Data.sidewalkChance.ShouldHappen(random))
            {
                waitingSidewalkAvatar = avatar1;
            }
            else if (avatar2Data.sidewalkChance.ShouldHappen(random))
            {
                waitingSidewalkAvatar = avatar2;
            }

            if (waitingSidewalkAvatar != null)
            {
                // ResetSeed is called on the random manager obtained from the simulation, not on a
                // private one.
                random.ResetSeed();
            }
        }
    }

    private void UpdateActions()
    {
        if (avatar1Data.action != null)
        {
            if (avatar1Data.action.step < battleStep)
            {
                avatar1Data.action = null;
            }
        }
        if (avatar2Data.action != null)
        {
            if (avatar2Data.action.step < battleStep)
            {
                avatar2Data.action = null;
            }
        }
    }

    private void StartAttack(BattleDirectorMeleeAvatarData avatarData)
    {
        if (!avatarData.blockMeleeChance.ShouldHappen(random))
        {
            avatarData.action = new BattleDirectorAction(BattleDirectorActionType.UseBasicAttack, battleStep);
            battleStep += 1;
        }
        else
        {
            avatarData.action = new BattleDirectorAction(BattleDirectorActionType.CounterAttack, battleStep);
            battleStep += 1;
        }

        waitingAttackAvatar = avatarData.avatar;
        // This 2 second wait is longer than the 1.75 to 1.95 second refresh of the attacker's own
        // attack time.
        waitingAttackAvatarTime = Simulation.fixedTime + 2;
    }

    /// <summary>
    /// The duel lasts while both avatars live and still reach each other.
    /// </summary>
    protected override bool OnValidateBattleDirector()
    {
        // Only avatar1's weapon reach is checked.
        return avatar1.IsAlive && avatar2.IsAlive && avatar1.ActiveWeapon.IsInRange(avatar2);
    }

    public override BattleDirectorAction GetAction(Avatar avatar)
    {
        BattleDirectorMeleeAvatarData avatarData = (avatar == avatar1) ? avatar1Data : avatar2Data;
        // An attack action takes precedence over the base get-hit action.
        return (avatarData.action != null) ? avatarData.action : base.GetAction(avatar);
    }
        

}
