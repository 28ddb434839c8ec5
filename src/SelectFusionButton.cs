using UnityEngine;

using System;

/// <summary>
/// Fusion recipe row: the result avatar, two input avatars with check or cross marks, and a blocker
/// when the fusion is not possible.
/// </summary>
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
    /// <summary>
    /// Available only when both input avatars are available.
    /// </summary>
    bool available;

    protected override void Awake () {
    }
	
	public void Init(AvatarCombinationEntry entry, Action<AvatarCombinationEntry> entryClickedCallback) {
    }
    
    void OnClick(GUI3DOnReleaseEvent evt) {
	}

    public virtual void EnableButtons() {
    }

    public virtual void DisableButtons() {
    }
}
