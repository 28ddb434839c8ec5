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
    }

    public void Hide(bool force, bool showEmptySlot, bool showLock)
    {
    }
}
