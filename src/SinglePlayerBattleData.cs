using System.Collections.Generic;

/// <summary>
/// A single-player battle result for one map node.
/// </summary>
public class SinglePlayerBattleData: BattleData
{
    public string singlePlayerId;
    public int wonPlayCount;
    public override string EnemyName { get { return null; } }
}

public class SinglePlayerBattleProgressData
{
    public string SinglePlayerId;
    public int WonCount;
}

/// <summary>
/// Calling Clear before Battles is assigned throws.
/// </summary>
public class SinglePlayerProgressData
{
    private List<SinglePlayerBattleProgressData> Battles;

    public void IncrementWonCount(string singlePlayerId) { }

    public void SetWonCount(string singlePlayerId, int wonCount) { }

    public void Clear()
    {
        Battles.Clear();
    }
}

public class SinglePlayerUpdateResultData
{
    public PrizeData[] prizes;
    public PrizeData unlockedPrize;
}
