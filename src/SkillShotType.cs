/*
 * Skill shot kinds: None (0) or Normal (1).
 */
using UnityEngine;

public enum SkillShotType
{
	None,
	Normal
}
