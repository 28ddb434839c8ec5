public class GuildWarProgressButton : GUI3DObject
{
    public GUI3DText memberName;
    public GUI3DObject[] resultIcons;
    public GuildWarMemberData memberData;

    protected override void Awake()
    {
    }

    public void Show(GuildWarMemberData memberData)
    {
    }

    public void EnableButtons()
    {
    }

    public void DisableButtons()
    {
    }
}
