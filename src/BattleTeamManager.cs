using DeterministicSimulation;

public class BattleTeamManager : SimulationComponentManager
{
    public AvatarParameters[] SortedAvatars;

    protected override void OnInit(object parameters)
    {
        key = ((BattleTeamManagerParameters)parameters).avatarTeam;
    }

    public void AddMemberStats(object stats)
    {
    }

    public void CalculateStats()
    {
    }
}
