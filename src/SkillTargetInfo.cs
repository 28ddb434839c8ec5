using System.Collections.Generic;

/// <summary>
/// The targets a skill would reach, one SkillTarget each.
/// </summary>
public class SkillTargetInfo : List<SkillTarget>
{
}
