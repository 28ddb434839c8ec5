/// <summary>
/// Kinds of user battle event: none, or activating a skill.
/// </summary>
public enum BattleUserEventType
{
    None,
    ActivateSkill
}
