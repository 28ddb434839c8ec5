/// <summary>
/// A hero in training: its id, the slot it trains in and the server time it ends.
/// </summary>
public class TrainingHeroData
{
    public int HeroId;
    public int EndTime;
    public int TrainingSlot;

    public TrainingHeroData() {}

    public TrainingHeroData(int heroId, int endTime, int trainingSlot)
    {
        HeroId = heroId;
        EndTime = endTime;
        TrainingSlot = trainingSlot;
    }
}
