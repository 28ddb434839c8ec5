/*
 * One damage as passed through the simulation: its fint amount, critical flag, hit, damage and
 * element kinds, ignore-armor chance, and defense flags.
 */
using DeterministicSimulation;

public struct DamageInfo
{
    public fint amount;
    public bool critical;
    public HitType hitType;
    public DamageType damageType;
    public DamageElementType damageElementType;
    public fint ignoreArmorChance;
    public bool selfInflicted;
    public bool ignoreAllDefenses;
    public SkillShotType skillshotType;
}
