using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks a hero for a deploy slot among the barracks' heroes not deployed: a button a hero.
/// </summary>
public class HeroPickerPopup : MonoBehaviour
{
	public const string POPUP_NAME = "HeroPickerPopup";

	public GUI3DButton heroButton;

	private Action<HeroData> heroPicked;

	/// <summary>
	/// The heroes offered are those canPick takes, by default the ones not deployed.
	/// </summary>
	public static void Show(Action<HeroData> heroPicked, Predicate<HeroData> canPick = null)
	{
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, null, heroPicked, canPick);
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		heroPicked = (Action<HeroData>)Params[0];
		SquadData squad = GameManager.Instance.LoginData.playerData.Squad;
		Predicate<HeroData> canPick = (Predicate<HeroData>)Params[1] ?? (h => !squad.DeployHeroesIds.Contains(h.Id));
		foreach (HeroData hero in squad.Heroes.FindAll(canPick))
		{
			GameObject button = Instantiate(heroButton.gameObject);
			button.transform.SetParent(transform);
			button.name = hero.AvatarId;
			button.SetActive(true);
			button.GetComponentInChildren<GUI3DText>().Text = hero.AvatarId + " " + hero.Level;
			button.GetComponent<GUI3DButton>().AddEventListener<GUI3DOnReleaseEvent>(evt =>
			{
				popup.Close(GUI3DPopupManager.PopupResult.Positive);
				heroPicked(hero);
			});
		}
	}
}
