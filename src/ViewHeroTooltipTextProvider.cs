/// <summary>
/// A TooltipDynamicTextProvider that only adds a public ViewHeroScreen reference.
/// </summary>
public class ViewHeroTooltipTextProvider : TooltipDynamicTextProvider
{
	public ViewHeroScreen viewHeroScreen;
}
