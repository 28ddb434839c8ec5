/// <summary>
/// Snapshot of a player's currencies, energies and tutorial position, plus xp, level and quality
/// point totals over the squad, tagged with a command id. The second constructor fills it from a
/// PlayerData; the other leaves every field at its default.
/// </summary>
public class DebugInfoData
{
    public string commandId;
    public int gold;
    public int gems;
    public int honorPoints;
    public int spEnergy;
    public int mpEnergy;
    public string activeTutorialId;
    public int activeTutorialStep;
    public string questProgressId;
    public int questProgressWonCount;
    public int totalSquadXp;
    public int totalSquadLevels;
    public int totalSquadQualityPoints;
	
    public DebugInfoData()
    { }
	
    public DebugInfoData(string commandId, PlayerData playerData)
    {
        this.commandId = commandId;
        gold = playerData.Gold;
        gems = playerData.Gems;
        honorPoints = playerData.HonorPoints;
        spEnergy = playerData.SpEnergy;
        mpEnergy = playerData.MpEnergy;
        activeTutorialId = playerData.ActiveTutorialId;
        activeTutorialStep = playerData.ActiveTutorialStep;
        // The sums start from the field defaults of 0. Heroes at levels 2, 2 and 3 give
        // totalSquadLevels 7.
        foreach (HeroData hero in playerData.Squad.Heroes)
        {
            totalSquadXp += hero.Xp;
            totalSquadLevels += hero.Level;
            totalSquadQualityPoints += hero.QualityPoints;
        }
    }

    public void Validate(DebugInfoData serverDebugInfo)
    {}
	
    private void Assert<T>(T client, T server, string name) where T : System.IComparable
    {}
}
