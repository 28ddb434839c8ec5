/*
 * Buff classification for a skill target: None (0), Buff or Debuff.
 */
using UnityEngine;

public enum SkillTargetBuffType
{
	None,
	Buff,
	Debuff
}
