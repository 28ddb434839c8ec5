/*
 * Displacement direction for a skill target: None (0), Forward or Backward.
 */
using UnityEngine;

public enum SkillTargetDisplacement
{
	None,
	Forward,
	Backward
}
