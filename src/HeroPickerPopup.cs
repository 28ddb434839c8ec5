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

	public static void Show(Action<HeroData> heroPicked)
	{
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, null, heroPicked);
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		heroPicked = (Action<HeroData>)Params[0];
		SquadData squad = GameManager.Instance.LoginData.playerData.Squad;
		foreach (HeroData hero in squad.Heroes.FindAll(h => !squad.DeployHeroesIds.Contains(h.Id)))
		{
			GameObject button = (GameObject)Instantiate(heroButton.gameObject);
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
