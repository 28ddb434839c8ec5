using UnityEngine;

using System;

public class SelectGuildImageButton : GuildLogoGUI {
    public GUI3DObject selected;

	public void Show(string logo, bool selected, System.Action<string> logoClickedCallback) {
	}
}
