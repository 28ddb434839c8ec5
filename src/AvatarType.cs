/// <summary>
/// Kinds of avatar: hero, soul or BOT.
/// </summary>
public enum AvatarType
{
    Hero,
    Soul,
    BOT
}
