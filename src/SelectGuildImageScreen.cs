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
    
    /// <summary>
    /// Set these values before opening the screen, because they are static and shared.
    /// </summary>
    public static void SetLogo(string selectedLogo, List<string> allLogos, Action<string> onLogoSelectedAction) {
    }

	public void Awake()
	{
	}

	void OnCloseClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	public void OnDisable()
	{
	}

	protected virtual void OnGui3dInit(GUI3D g)
	{
	}

    void OnLogoSelected(string logo)
	{
	}
}
