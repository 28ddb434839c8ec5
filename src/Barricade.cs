/// <summary>
/// A WorldObject subclass that declares nothing of its own.
/// </summary>
public class Barricade : WorldObject
{
}
