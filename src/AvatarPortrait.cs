/// <summary>
/// One HUD slot that either holds a hero or shows as empty, optionally with a lock. When it holds a
/// hero, it passes the avatar and the slot's order to both its portrait button and its skill
/// button. The order field must be set before Init, since both children use it as their number-key
/// shortcut.
/// </summary>
public class AvatarPortrait : GUI3DObject
{
    public ActiveSkillButton activeSkillButton;
    public AvatarPortraitButton avatarPortraitButton;
    public GUI3DObject emptySlot;
    public GUI3DObject emptySlotLock;
    public int order;

    private Avatar avatar;

    public void Init(Avatar avatar)
    {
        this.avatar = avatar;
        emptySlot.gameObject.SetActive(false);
        emptySlotLock.gameObject.SetActive(false);
        avatarPortraitButton.Init(avatar, order);
        activeSkillButton.gameObject.SetActive(true);
        activeSkillButton.Init(avatar, order);
    }

    public void Hide(bool force, bool showEmptySlot, bool showLock)
    {
        avatar = null;
        avatarPortraitButton.Hide();
        activeSkillButton.Hide(force);
        activeSkillButton.gameObject.SetActive(false);
        emptySlot.gameObject.SetActive(showEmptySlot);
        emptySlotLock.gameObject.SetActive(showLock);
    }
}
