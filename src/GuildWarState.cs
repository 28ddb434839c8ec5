/// <summary>
/// Phases of a guild war: preparation, war, then end.
/// </summary>
public enum GuildWarState
{
    Preparation,
    War,
    End
}
