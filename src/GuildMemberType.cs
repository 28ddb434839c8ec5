/// <summary>
/// A guild member's rank: normal, admin or owner.
/// </summary>
public enum GuildMemberType
{
    Normal,
    Admin,
    Owner
}
