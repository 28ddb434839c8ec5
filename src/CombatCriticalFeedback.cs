/// <summary>
/// Combat feedback subclass that adds nothing to CombatFeedback.
/// </summary>
public class CombatCriticalFeedback : CombatFeedback
{
}
