/*
 * Skill parameter kinds from None (0) to Quantity (12), covering damage, healing, radius, chance,
 * attributes and avatar ids.
 */
using UnityEngine;

public enum SkillParameterType
{
	None,
	DamageBase,
	DamagePercent,
	DamageElementType,
	DamageDuration,
	HealRate,
	Radius,
	Chance,
	Attributes,
	AttributesBuff,
	SelfDamageHealthPercent,
	AvatarIds,
	Quantity
}
