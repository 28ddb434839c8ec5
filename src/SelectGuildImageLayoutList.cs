using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Scrolling guild-logo list that marks the selected logo.
/// </summary>
public class SelectGuildImageLayoutList : ScrollListLayout<SelectGuildImageButton> {
    Pool poolSelectGuildImageButton;

	List<string> allLogos;
    string selectedLogo;
    Action<string> logoClickedCallback;

	public override void Awake() {
	}

	public override void OnDisable() {
	}
    
	protected override void ReturnItem(SelectGuildImageButton item) {
	}
    
	protected override void SetItemActive(SelectGuildImageButton item, bool active) {
    }
    
	public void Show(List<string> allLogos, string selectedLogo, Action<string> logoClickedCallback) {
	}
}
