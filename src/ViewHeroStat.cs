/*
 * Shows one hero stat, picked by statType, as a base value plus a separate gear bonus. Show
 * computes the stat twice through GetValue, once from the hero's own modifiers and once with gear
 * appended. It prints the difference with a leading plus, or an empty text when gear adds nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ViewHeroStat : MonoBehaviour
{
	public ViewHeroStatType statType;
	public GUI3DText statText;
	public GUI3DText statGearText;
	private GUI3DLayout layout;
	public void Awake()
	{
		layout = GetComponent<GUI3DLayout>();
	}

	public void Show(HeroData hero, List<AttributeModifiers> attributeModifiers, List<AttributeModifiers> gearAttributeModifiers)
	{
		// The stat as a battle computes it from the hero's own modifiers, and what its gear adds to it.
		List<AttributeModifiers> withGear = new List<AttributeModifiers>(attributeModifiers);
		withGear.AddRange(gearAttributeModifiers);
		int value = GetValue(hero, attributeModifiers);
		// Example: a value of 40 alone and 52 with gear shows "40" and "+12".
		int gear = GetValue(hero, withGear) - value;
		statText.Text = value.ToString();
		statGearText.Text = (gear != 0) ? "+" + gear : "";
	}

	private int GetValue(HeroData hero, List<AttributeModifiers> modifiers)
	{
		AvatarEntry entry = AvatarMasterList.Instance.GetEntry(hero.AvatarId);
		AvatarAttributes attributes = new AvatarAttributes(null);
		attributes.Update(modifiers);
		// Any type without a case below returns DodgeChance.
		switch (statType)
		{
			case ViewHeroStatType.Armor:
				return attributes.GetArmor(DamageElementType.Normal).ToInt();
			case ViewHeroStatType.Life:
				return AvatarAttributes.Compute(modifiers, AttributeDefinitions.HEALTH, entry.Health).ToInt();
			case ViewHeroStatType.Damage:
				WeaponEntry weapon = WeaponMasterList.Instance.GetEntry(entry.WeaponId);
				// Weapon damage at minimum range plus the flat melee or ranged bonus, scaled by
				// the matching multiplier, with the branch chosen by the weapon's type.
				return (weapon.WeaponType == WeaponType.Melee ? (weapon.DamageAtMinRange + attributes.MeleeDamage) * attributes.MeleeDamageMultiplier : (weapon.DamageAtMinRange + attributes.RangedDamage) * attributes.RangedDamageMultiplier).ToInt();
			case ViewHeroStatType.Block:
				return attributes.BlockMeleeChance.ToInt();
			case ViewHeroStatType.Critical:
				return attributes.CriticalDamageChance.ToInt();
		}
		return attributes.DodgeChance.ToInt();
	}
}
