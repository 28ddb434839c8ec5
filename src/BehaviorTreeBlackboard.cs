using UnityEngine;
using DeterministicSimulation;

/// <summary>
/// Per-avatar state shared by every node of one tree. The builder assigns the same blackboard to
/// all of them.
/// </summary>
public class BehaviorTreeBlackboard
{
    public Avatar avatar;

    public DeterministicRandom random;
    public BattleEndCondition battleEndCondition;

    public WorldObject potentialTarget;
    public WorldObject target;
    public WorldObject lastTarget;

    public CoverPoint cover;

    public AvatarAnimationInfo animationInfo;

    public fint lastAttackTime;
    public fint lastSkillActivationTime;

    public SndIdGame currentSoundId;
    public AvatarSoundType currentSoundType;

    /// <summary>
    /// A value of -1 means attack validation is not being ignored.
    /// </summary>
    fint ignoreAttackValidationUntilTime = -1;


    /// <summary>
    /// Setting a sound id directly clears the sound type to None.
    /// </summary>
    public void SetSound(SndIdGame sndId)
    {
        avatar.SetSoundId(sndId);

        currentSoundType = AvatarSoundType.NONE;
        currentSoundId = sndId;
    }

    public void SetSound(AvatarSoundType sndType)
    {
        avatar.SetSoundId(sndType);

        currentSoundType = sndType;
        // The id is read back from the avatar after it resolves the sound type.
        currentSoundId = avatar.SoundId;
    }

    /// <summary>
    /// Clears all targeting and cover. The avatar, random and sound state are kept.
    /// </summary>
    public void Clear()
    {
        potentialTarget = null;
        target = null;
        lastTarget = null;
        cover = null;
    }

    public void SetIgnoreAttackValidation(fint time)
    {
        // The time is relative: the window ends at the current time plus the given time.
        this.ignoreAttackValidationUntilTime = avatar.Simulation.fixedTime + time;
    }

    public void ResetIgnoreAttackValidation()
    {
        this.ignoreAttackValidationUntilTime = - 1;
    }

    /// <summary>
    /// The target lives and is in reach, or attack validation is being ignored, and the avatar can
    /// attack.
    /// </summary>
    public bool CanAttackTarget
    {
        get
        {
            return target != null && target.IsAlive && avatar.CanAttack &&
                (Time < ignoreAttackValidationUntilTime || avatar.ActiveWeapon.IsInRange(target));
        }
    }

    public fint Time
    {
        get { return avatar.Simulation.fixedTime; }
    }

    /// <summary>
    /// The seconds of one simulation tick.
    /// </summary>
    public fint DeltaTime
    {
        get { return fint.One / avatar.Simulation.deltaTime; }
    }

    public int EnemiesAlive
    {
        get { return avatar.avatarsManager.CountAlive(avatar.Team == AvatarTeam.Player ? AvatarTeam.Enemy : AvatarTeam.Player); }
    }

    /// <summary>
    /// True when an event of the type was raised on the avatar since its last tick.
    /// </summary>
    public bool HasEvent(AvatarEventType type)
    {
        for (int i = 0; i < avatar.events.Count; i++)
        {
            if (avatar.events[i].type == type)
                return true;
        }
        return false;
    }
}
