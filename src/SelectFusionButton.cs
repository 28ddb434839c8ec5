/*
 * One fusion recipe in the fusion list, showing whether the player's squad holds each of its two
 * avatars. Init records the entry and callback, names the object after the entry id, and sets a
 * check or a cross for each avatar. Only when both avatars are present are the blockers hidden and
 * the fuse button shown. Both the row button and the fuse button call OnClick, which reports the
 * entry only when it is available.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class SelectFusionButton : GUI3DObject {
    public GUI3DObject avatarResult;
    public GUI3DObject background;
    public GUI3DObject backgroundBlocker;

    public GUI3DObject avatar1;
    public GUI3DObject avatar1check;
    public GUI3DObject avatar1cross;

    public GUI3DObject avatar2;
    public GUI3DObject avatar2check;
    public GUI3DObject avatar2cross;

    public GameObject blocker;
    public GUI3DText blockerText;

    public GUI3DButton button;
    public GUI3DButton fuseButton;

    Action<AvatarCombinationEntry> entryClickedCallback;
	AvatarCombinationEntry combinationEntry;

    bool avatar1available;
    bool avatar2available;
    bool available;

    protected override void Awake () {
        base.Awake();
        button.AddEventListener<GUI3DOnReleaseEvent>(OnClick);
        fuseButton.AddEventListener<GUI3DOnReleaseEvent>(OnClick);
    }
	
	public void Init(AvatarCombinationEntry entry, Action<AvatarCombinationEntry> entryClickedCallback) {
        combinationEntry = entry;
        this.entryClickedCallback = entryClickedCallback;
        gameObject.name = entry.Id;
        List<HeroData> heroes = GameManager.Instance.LoginData.playerData.Squad.Heroes;
        // Any hero with that avatar counts. When both avatar ids are the same, one hero satisfies
        // both sides.
        avatar1available = heroes.Exists(hero => hero.AvatarId == entry.Avatar1Id);
        avatar2available = heroes.Exists(hero => hero.AvatarId == entry.Avatar2Id);
        available = avatar1available && avatar2available;
        avatar1check.gameObject.SetActive(avatar1available);
        avatar1cross.gameObject.SetActive(!avatar1available);
        avatar2check.gameObject.SetActive(avatar2available);
        avatar2cross.gameObject.SetActive(!avatar2available);
        backgroundBlocker.gameObject.SetActive(!available);
        blocker.SetActive(!available);
        fuseButton.gameObject.SetActive(available);
    }
    
    void OnClick(GUI3DOnReleaseEvent evt) {
        if (available)
            entryClickedCallback(combinationEntry);
	}

    /// <summary>
    /// SelectFusionLayoutList calls these from SetItemActive as items go active or inactive.
    /// </summary>
    public virtual void EnableButtons() {
        button.SetEnable(true);
        fuseButton.SetEnable(true);
    }

    public virtual void DisableButtons() {
        button.SetEnable(false);
        fuseButton.SetEnable(false);
    }
}
