using DeterministicSimulation;

public class BattleTeamManager : SimulationComponentManager
{
    public AvatarParameters[] SortedAvatars;

    public void AddMemberStats(object stats)
    {
    }

    public void CalculateStats()
    {
    }
}
