/*
 * Skill kinds numbered in declaration order from None (0) to Smite (29); inserting or removing a
 * member renumbers every later one.
 */
using UnityEngine;

public enum SkillType
{
	None,
	AttributeModifier,
	HealParty,
	Shockwave,
	/// <summary>
	/// Holds value 4; removing it would shift Taunt and every later member down by one.
	/// </summary>
	NOT_USED_AttributeModifierDelayed,
	Taunt,
	DamageMeleeAttacker,
	ElementalDamage,
	Sprint,
	Dash,
	FakeDeath,
	Fear,
	Confusion,
	PartyBuff,
	Buff,
	ExplosionAndFakeDeath,
	FlameArmor,
	Stomp,
	BrutalBlow,
	WildCall,
	Multishot,
	AreaElementalDamage,
	ElementalDamageOnMeleeAttacked,
	FreezingStrike,
	Regenerate,
	FallingArrows,
	BoneArmor,
	Blink,
	Resurrect,
	Smite
}
