/// <summary>
/// Setup for a battle team: its AvatarTeam, its SquadData, and whether skills activate
/// automatically.
/// </summary>
public class BattleTeamManagerParameters
{
    public AvatarTeam avatarTeam;
    public SquadData battleTeam;
    public bool automaticSkillActivation;
}
