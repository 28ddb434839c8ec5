/// <summary>
/// WorldMapEntity subclass that overrides only the OnUpdate hook.
/// </summary>
public class WorldMapEntityGroup : WorldMapEntity
{
	protected override void OnUpdate()
	{
	}
}
