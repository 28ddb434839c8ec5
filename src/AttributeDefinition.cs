/*
 * Holds the limits and default of one attribute code; AvatarAttributes clamps every computed stat
 * to MinValue and MaxValue and uses DefaultValue as its base when no other base is given.
 */
using DeterministicSimulation;

public class AttributeDefinition
{
	public string ModCode;
	public fint MinValue;
	public fint MaxValue;
	public fint DefaultValue;

    public AttributeDefinition(string modCode, fint minValue, fint maxValue, fint defaultValue)
    {
        ModCode = modCode;
        MinValue = minValue;
        MaxValue = maxValue;
        DefaultValue = defaultValue;
    }

    /// <summary>
    /// Takes no default value, so DefaultValue is the minimum.
    /// </summary>
    public AttributeDefinition(string modCode, fint minValue, fint maxValue)
        : this(modCode, minValue, maxValue, minValue)
    {
    }
}
