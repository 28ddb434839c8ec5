/*
 * A guild logo in the picker. It shows whether it is the current logo, and on release it passes
 * its logo to the callback given in Show.
 */
using UnityEngine;

using System;

public class SelectGuildImageButton : GuildLogoGUI {
    public GUI3DObject selected;

    System.Action<string> logoClickedCallback;

	public void Awake() {
		GetComponent<GUI3DButton>().AddEventListener<GUI3DOnReleaseEvent>(evt => logoClickedCallback(Logo));
	}

	public void Show(string logo, bool selected, System.Action<string> logoClickedCallback) {
		SetLogo(logo);
		gameObject.name = logo;
		this.selected.gameObject.SetActive(selected);
		this.logoClickedCallback = logoClickedCallback;
	}
}
