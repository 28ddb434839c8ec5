/// <summary>
/// Opponent found for a match: its player id, squad, honor points and expiration time.
/// </summary>
public class FindOpponentResultData
{
    public string playerId;
    public SquadData squad;
    public int honorPoints;
    public int expirationTime;
}
