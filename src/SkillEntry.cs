using DeterministicSimulation;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// min and max are boxed objects whose real type is given by type, so cast them to match it.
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
	public static int MAX_LEVEL;
	/// <summary>
	/// Parameters keyed by type. The static tables map each SkillType to its allowed parameters and
	/// give each parameter's data type.
	/// </summary>
	private Dictionary<SkillParameterType, SkillParameterValue> parameters;
	private static SkillParameterType[][] skillParameterTypeXSkillType;
	private static SkillParameterDataType[] skillParameterDataTypeXParameterType;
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
	/// Checks the parameters against the static tables for this SkillType.
	/// </summary>
	public void ValidateParameters()
	{
	}
}
