/*
 * Fills the tooltip's two texts with the hero entry's description and tactics description.
 */
using UnityEngine;
public class ViewHeroTooltipHero : MonoBehaviour
{
	public GUI3DText typeDescriptionText;
	public GUI3DText tacticsDescriptionText;
	public void Init(HeroData hero)
	{
		AvatarEntry entry = AvatarMasterList.Instance.GetEntry(hero.AvatarId);
		typeDescriptionText.Text = entry.Description;
		tacticsDescriptionText.Text = entry.TacticsDescription;
	}
}
