/*
 * Shows the guild logos for picking one. SetLogo stores the current logo, the choices and a
 * callback in static fields before the screen opens, and OnGui3dInit fills the list from them.
 * Picking a logo calls the callback, then runs the ShowHeroesGuild transition just as the close
 * button does.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class SelectGuildImageScreen : MonoBehaviour
{
    public const string GUI_NAME = "SelectGuildImage";

    public GUI3DButton closeButton;
    public SelectGuildImageLayoutList selectGuildImageList;

    GUI3D gui3d;

    static string selectedLogo;
    static List<string> allLogos;
    static Action<string> onLogoSelectedAction;
    
    public static void SetLogo(string selectedLogo, List<string> allLogos, Action<string> onLogoSelectedAction) {
        SelectGuildImageScreen.selectedLogo = selectedLogo;
        SelectGuildImageScreen.allLogos = allLogos;
        SelectGuildImageScreen.onLogoSelectedAction = onLogoSelectedAction;
    }

	public void Awake()
	{
		closeButton.AddEventListener<GUI3DOnReleaseEvent>(OnCloseClick);
	}

	void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
		GUI3DManager.Instance.ExecuteTransition("ShowHeroesGuild");
	}
	
	public void OnDisable()
	{
	}

	protected virtual void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		selectGuildImageList.Show(allLogos, selectedLogo, OnLogoSelected);
	}

    void OnLogoSelected(string logo)
	{
		onLogoSelectedAction(logo);
		OnCloseClick(null);
	}
}
