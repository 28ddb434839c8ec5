using System.Collections.Generic;
using DeterministicSimulation;

/// <summary>
/// A struct, so it is copied on assignment. Change array elements through Modifiers[i], not through
/// a foreach variable.
/// </summary>
public struct AttributeModifier
{
	public string code;
    public fint value;
	public AttributeModifierMode mode;
	public bool hidden;

	/// <summary>
	/// hidden defaults to false when omitted.
	/// </summary>
	public AttributeModifier(string code, fint value, AttributeModifierMode mode, bool hidden = false)
	{
		this.code = code;
		this.value = value;
		this.mode = mode;
		this.hidden = hidden;
    }
};

public class AttributeModifiers
{
	public AttributeModifier[] Modifiers;

	/// <summary>
	/// A single static list shared by every instance.
	/// </summary>
	static List<AttributeModifier> tmpModifiers = null;

	public AttributeModifiers() {}
	public AttributeModifiers(string mods, bool shadow = false) {}
	public AttributeModifiers(AttributeModifier[] mods) {}
}
