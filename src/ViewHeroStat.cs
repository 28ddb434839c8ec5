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
	}

	/// <summary>
	/// Takes the base modifiers and the gear modifiers as separate lists, matching the separate
	/// statText and statGearText labels.
	/// </summary>
	public void Show(HeroData hero, List<AttributeModifiers> attributeModifiers, List<AttributeModifiers> gearAttributeModifiers)
	{
	}
}
