/// <summary>
/// Battle outcomes: none, player won, enemy won, tie, or player surrender.
/// </summary>
public enum BattleResultDataType
{
    None,
    PlayerWon,
    EnemyWon,
    Tie,
    PlayerSurrender
}
