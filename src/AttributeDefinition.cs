using DeterministicSimulation;

/// <summary>
/// Describes one attribute's allowed range and its fallback value, keyed by ModCode.
/// </summary>
public class AttributeDefinition
{
	public string ModCode;
	public fint MinValue;
	public fint MaxValue;
	public fint DefaultValue;

    /// <summary>
    /// The body is empty, so none of the arguments reach the fields; they keep their default
    /// values.
    /// </summary>
    public AttributeDefinition(string modCode, fint minValue, fint maxValue, fint defaultValue)
    {
    }

    /// <summary>
    /// Takes no default value, and the body is empty, so DefaultValue stays at its default.
    /// </summary>
    public AttributeDefinition(string modCode, fint minValue, fint maxValue)
    {
    }
}
