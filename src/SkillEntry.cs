/*
 * Holds a skill's data, including typed parameters read from text. Setting Parameters parses the
 * text into a new dictionary. Each value's data type comes from a table indexed by the parameter
 * enum's number, and ParseValue converts the text. GetParameter reads the entries back.
 */
using DeterministicSimulation;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// min and max are boxed objects, so readers must cast them by type: fint, AttributeModifiers,
/// DamageElementType or the raw string.
/// </summary>
public struct SkillParameterValue
{
	public SkillParameterDataType type;
	public object min;
	public object max;
}
[Serializable]
public class SkillEntry : MasterListEntryComplex
{
	public static int MAX_LEVEL = 10;
	private Dictionary<SkillParameterType, SkillParameterValue> parameters;
	private static SkillParameterType[][] skillParameterTypeXSkillType;
	/// <summary>
	/// Slot i gives the data type for the parameter whose enum value is i, so the enum must stay
	/// numbered 0 to 12 in this order; a larger value throws IndexOutOfRangeException.
	/// </summary>
	private static SkillParameterDataType[] skillParameterDataTypeXParameterType = {
		SkillParameterDataType.None, SkillParameterDataType.Fint, SkillParameterDataType.Fint,
		SkillParameterDataType.DamageElementType, SkillParameterDataType.Fint, SkillParameterDataType.Fint,
		SkillParameterDataType.Fint, SkillParameterDataType.Fint, SkillParameterDataType.AttributeModifiers,
		SkillParameterDataType.AttributeModifiers, SkillParameterDataType.Fint, SkillParameterDataType.String,
		SkillParameterDataType.Fint };
	public string Icon
	{
		get;
		protected set;
	}
	public SkillType SkillType
	{
		get;
		protected set;
	}
	public fint CooldownTime
	{
		get;
		protected set;
	}
	public fint CastTime
	{
		get;
		protected set;
	}
	public fint DurationTimeMin
	{
		get;
		protected set;
	}
	public fint DurationTimeMax
	{
		get;
		protected set;
	}
	/// <summary>
	/// Reads "Type=min|max" pairs split by semicolons, e.g. "Radius=3;Attributes=dmg:10%|dmg:30%";
	/// a single value is both min and max.
	/// </summary>
	protected string Parameters
	{
		set
		{
			// A new dictionary each time, so assigning Parameters again drops the earlier entries.
			parameters = new Dictionary<SkillParameterType, SkillParameterValue>();
			foreach (string pair in value.Split(';')) {
				string[] typeValue = pair.Split('=');
				// Enum.Parse is case-sensitive and throws ArgumentException on an unknown or empty
				// name, so text ending in a semicolon fails.
				SkillParameterType type = (SkillParameterType) Enum.Parse(typeof(SkillParameterType), typeValue[0].Trim());
				// A pair without '=' throws IndexOutOfRangeException here; in "A=1=2" the part
				// after the second '=' is ignored.
				string[] minMax = typeValue[1].Split('|');
				SkillParameterValue parameter = new SkillParameterValue();
				parameter.type = skillParameterDataTypeXParameterType[(int) type];
				parameter.min = ParseValue(parameter.type, minMax[0].Trim());
				// The last piece is max, so "2|4" gives min 2 and max 4, "3" gives 3 for both, and
				// "1|2|3" drops the 2.
				parameter.max = ParseValue(parameter.type, minMax[minMax.Length - 1].Trim());
				// A repeated type overwrites the earlier one instead of throwing.
				parameters[type] = parameter;
			}
		}
	}

	static object ParseValue(SkillParameterDataType type, string text)
	{
		switch (type) {
			case SkillParameterDataType.Fint:
				return fint.Parse(text);
			case SkillParameterDataType.AttributeModifiers:
				return new AttributeModifiers(text);
			case SkillParameterDataType.DamageElementType:
				return Enum.Parse(typeof(DamageElementType), text);
		}
		// None and String fall through to here and keep the trimmed text.
		return text;
	}

	public SkillParameterValue GetParameter(SkillParameterType type)
	{
		// Throws KeyNotFoundException for an unlisted type, and NullReferenceException if
		// Parameters was never set.
		return parameters[type];
	}

	public void ValidateParameters()
	{
	}
}
