/*
 * Data types a skill parameter can hold, valued from None (0) to String (4).
 */
using UnityEngine;
using System;

public enum SkillParameterDataType
{
	None,
	Fint,
	AttributeModifiers,
	DamageElementType,
	String,
}
