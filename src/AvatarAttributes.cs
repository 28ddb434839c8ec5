using System.Collections.Generic;
using DeterministicSimulation;

/// <summary>
/// Derived stats rebuilt from modifier lists; the speed multipliers start at one so that no
/// modifier means no change.
/// </summary>
public class AvatarAttributes
{
	protected fint walkSpeed = 0;
	protected fint avatarSpeedMultiplier = fint.One;
	protected fint avatarSpeedMultiplierSlowDown = fint.One;
	protected fint sprintSpeed = 0;
	protected fint dodgeChance = 0;

	protected fint armor = 0;
	protected fint magicArmor = 0;
	protected fint fireArmor = 0;
	protected fint iceArmor = 0;
	protected fint lightningArmor = 0;
	protected fint poisonArmor = 0;

	protected fint meleeDamage = 0;
	protected fint meleeDamageMultiplier;
	protected fint rangedDamage = 0;
	protected fint rangedDamageMultiplier;
	protected fint rangedRangeMultiplier;
	protected fint criticalDamageChance = 0;
	protected fint criticalDamageChanceMultiplier;
	protected fint criticalDamageMultiplier;
	protected fint floorCriticalDamageMultiplier;
	protected fint splashDamageRadius;
	protected fint splashDamageRadiusMultiplier;
	
	protected fint absorptionChance;
	protected fint lifeSteal;

	protected fint hitChance = 0;
	protected fint ignoreArmorChance = 0;
	protected fint coverChance;
	protected fint luckChance;
	protected fint blockMeleeChance;
	protected fint blockRangedChance;

	protected fint focusChance;

	protected int maxComboAttacks;
	protected int maxRangedMultishots;
	protected bool rangedMultishotRandomizeTargets;

	protected fint knockdownTimeMultiplier;
	protected fint fieldOfViewWhileShootingAndWalking;

	protected fint jumpIntoBattle;

	protected int skillIncrement;
	protected fint stunChance;
	protected fint knockdownChance;
	protected fint slowdownChance;
	protected fint tossChance;

	protected fint resistFearChance;
	protected fint resistPoisonChance;
	protected fint resistSlowdownChance;
	protected fint resistFreezeChance;
	protected fint rangedDeflectChance;

	protected fint rangedBounceChance;

	protected fint avatarStaminaConsumptionMultiplier;

	Avatar avatar;	

	public AvatarAttributes(Avatar avatar) { } 
    
	/// <summary>
	/// Recomputes every stat from the given modifier sets; call it again whenever that list
	/// changes.
	/// </summary>
	public void Update(List<AttributeModifiers> attributeModifiers) { }
}
