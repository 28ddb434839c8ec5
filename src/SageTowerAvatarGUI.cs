/*
 * Fills one fusion slot. With a hero it shows the hero's avatar id and, when showLevel is set, its
 * level. Without a hero it shows expectedName, or, when showClickToSelect is false, hides the text
 * and shows the lock.
 */
using System;
using UnityEngine;

public class SageTowerAvatarGUI : AvatarGUI
{
	public GUI3DText clickToSelectText;

	public GameObject levelContainer;

	public GameObject lockIconContainer;

	public void Show(HeroData hero, bool showClickToSelect = true, bool showLevel = true, String expectedName = "Hero")
	{
		clickToSelectText.gameObject.SetActive(hero != null || showClickToSelect);
		clickToSelectText.Text = (hero != null) ? hero.AvatarId : expectedName;
		levelContainer.SetActive(hero != null && showLevel);
		lockIconContainer.SetActive(hero == null && !showClickToSelect);
		if (hero != null)
		{
			levelContainer.GetComponentInChildren<GUI3DText>().Text = hero.Level.ToString();
		}
	}
}
