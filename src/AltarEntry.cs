/// <summary>
/// Altar record holding one HeroData reference, null until something assigns it.
/// </summary>
public class AltarEntry
{
	public HeroData Hero;
}
