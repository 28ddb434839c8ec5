/*
 * Callbacks an avatar sends to its listener: animation and sound updates, plus deflected damage,
 * elemental, stun, slow, freeze, buff and absorb changes.
 */
using DeterministicSimulation;

public interface AvatarListener
{
    void OnUpdateAnimation(AvatarAnimationInfo animationInfo);
    void OnUpdateSound(SndIdGame currentSoundId, AvatarSoundType currentSoundType);

    void OnDamageDeflected(DamageInfo damage, WorldObject damager);
    void OnElementalDamageStateChange(bool active, DamageElementType type);
    void OnElementalDamageResisted(DamageElementType type);
    void OnStunned(fint time);
    void OnSlowStateChange(bool active, fint time);
    /// <summary>
    /// Buffs and debuffs arrive as two separate arrays.
    /// </summary>
    void OnBuffDebuffChange(AttributeModifier[] buffs, AttributeModifier[] debuffs);
    void OnFrozenStateChange(bool state, fint time);
    void OnDamageAbsorbed();
}
