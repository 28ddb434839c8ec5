/// <summary>
/// One static MemberStats, created at type initialization and shared by all code.
/// </summary>
public class Member
{
    public static MemberStats Stats = new MemberStats();
}
