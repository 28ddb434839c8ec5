/// <summary>
/// An empty subclass of WorldMapEntity that adds no members of its own.
/// </summary>
public class EntityWorldMapInstanceBase : WorldMapEntity
{
}
