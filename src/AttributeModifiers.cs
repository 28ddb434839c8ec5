/*
 * A modifier pairs an attribute code with a fixed-point value, an absolute or percent mode and a
 * hidden flag. AttributeModifiers holds an array of them, built empty, parsed from a string, or
 * taken from a given array.
 */
using System.Collections.Generic;
using DeterministicSimulation;

public struct AttributeModifier
{
	public string code;
    public fint value;
	public AttributeModifierMode mode;
	public bool hidden;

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
	/// A static scratch list shared by every string parse and cleared at the start of each one.
	/// </summary>
	static List<AttributeModifier> tmpModifiers = null;

	public AttributeModifiers()
	{
		Modifiers = new AttributeModifier[0];
	}

	/// <summary>
	/// Reads "code:value" entries split by commas, e.g. "arm:10,dod:5%"; a trailing % makes the
	/// value a percent. With shadow set the modifiers are hidden.
	/// </summary>
	public AttributeModifiers(string mods, bool shadow = false)
	{
		if (tmpModifiers == null) {
			tmpModifiers = new List<AttributeModifier>();
		}
		tmpModifiers.Clear();
		// A null mods string parses as empty and gives an empty array; an entry without exactly
		// one colon, such as "arm" or "a:b:c", is skipped.
		foreach (string entry in (mods ?? "").Split(',')) {
			string[] parts = entry.Split(':');
			if (parts.Length != 2) {
				continue;
			}
			string value = parts[1].Trim();
			AttributeModifierMode mode = AttributeModifierMode.Absolute;
			if (value.EndsWith("%")) {
				mode = AttributeModifierMode.Percent;
				value = value.Substring(0, value.Length - 1);
			}
			// Invariant culture makes "2.5" parse the same under any locale; a value that is not a
			// number throws FormatException and fails the whole constructor.
			fint amount = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
			tmpModifiers.Add(new AttributeModifier(parts[0].Trim(), amount, mode, shadow));
		}
		Modifiers = tmpModifiers.ToArray();
	}

	/// <summary>
	/// Stores the caller's array reference itself, so later changes to that array show up here.
	/// </summary>
	public AttributeModifiers(AttributeModifier[] mods)
	{
		Modifiers = mods;
	}
}
