/// <summary>
/// Category of an attribute modifier: none, attack, defense, tactic or magic.
/// </summary>
public enum AttributeModifierClassification
{
    None,
    Attack,
    Defense,
    Tactic,
    Magic
}
