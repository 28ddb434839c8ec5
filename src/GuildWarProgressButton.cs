/// <summary>
/// List row for a member in the war progress popup, showing the name and one result icon per battle
/// result, up to the number of icons: with 3 icons and 5 results, all 3 show.
/// </summary>
public class GuildWarProgressButton : GUI3DObject
{
    public GUI3DText memberName;
    public GUI3DObject[] resultIcons;
    public GuildWarMemberData memberData;

    protected override void Awake()
    {
        base.Awake();
    }

    public void Show(GuildWarMemberData memberData)
    {
        // An icon per attack done.
        this.memberData = memberData;
        memberName.Text = memberData.Name;
        for (int i = 0; i < resultIcons.Length; i++)
            resultIcons[i].gameObject.SetActive(i < memberData.BattleResults.Count);
    }

    public void EnableButtons()
    {
    }

    public void DisableButtons()
    {
    }
}
