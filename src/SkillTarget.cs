/*
 * Skill targeting data: target and source avatars, a fint radius, a buff kind, an aerial flag and
 * a displacement.
 */
using DeterministicSimulation;

public struct SkillTarget
{
	public Avatar target;
	public Avatar source;
	public fint targetRadius;
	public SkillTargetBuffType buffType;
	public bool aerial;
	public SkillTargetDisplacement displacement;
}
