/*
 * A scrolling list of guild logo buttons drawn from a pool. The pool is built from the first
 * SelectGuildImageButton among the children, inactive ones included. Show returns the current
 * buttons, then adds one per logo and marks those equal to the selected logo. Disabling the list
 * keeps its buttons; the next Show returns them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SelectGuildImageLayoutList : ScrollListLayout<SelectGuildImageButton> {
    Pool poolSelectGuildImageButton;

	List<string> allLogos;
    string selectedLogo;
    Action<string> logoClickedCallback;

	public override void Awake() {
		poolSelectGuildImageButton = new Pool(GetComponentsInChildren<SelectGuildImageButton>(true)[0].gameObject, transform);
	}

	public override void OnDisable() {
	}
    
	protected override void ReturnItem(SelectGuildImageButton item) {
		poolSelectGuildImageButton.Return(item.gameObject);
	}
    
	protected override void SetItemActive(SelectGuildImageButton item, bool active) {
    }
    
	public void Show(List<string> allLogos, string selectedLogo, Action<string> logoClickedCallback) {
		ReturnItems();
		this.allLogos = allLogos;
		this.selectedLogo = selectedLogo;
		this.logoClickedCallback = logoClickedCallback;
		foreach (string logo in allLogos) {
			AddItem(poolSelectGuildImageButton).Show(logo, logo == selectedLogo, logoClickedCallback);
		}
	}
}
