/// <summary>
/// Parameter holder with a single setting, the maximum number of team members.
/// </summary>
public class AvatarsManagerParameters
{
	public int maxTeamMembers;
}
