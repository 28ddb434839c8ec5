/*
 * Holds a campaign battle's data and the player's win count per campaign battle.
 * SinglePlayerProgressData creates a battle's entry on its first win or set, reads 0 for battles
 * it has not seen, and picks the next battle in the master list's order.
 */
using System.Collections.Generic;

public class SinglePlayerBattleData: BattleData
{
    public string singlePlayerId;
    public int wonPlayCount;
    public SquadData enemySquadData;
    public override string EnemyName { get { return null; } }
    public override SquadData EnemySquadData { get { return enemySquadData; } }
}

public class SinglePlayerBattleProgressData
{
    public string SinglePlayerId;
    public int WonCount;
}

public class SinglePlayerProgressData
{
    private List<SinglePlayerBattleProgressData> Battles = new List<SinglePlayerBattleProgressData>();

    public void IncrementWonCount(string singlePlayerId)
    {
        SetWonCount(singlePlayerId, GetWonCount(singlePlayerId) + 1);
    }

    public void SetWonCount(string singlePlayerId, int wonCount)
    {
        // Looks up by id, so a battle has at most one entry and setting again overwrites its
        // count.
        SinglePlayerBattleProgressData battle = Battles.Find(progress => progress.SinglePlayerId == singlePlayerId);
        if (battle == null)
        {
            battle = new SinglePlayerBattleProgressData();
            battle.SinglePlayerId = singlePlayerId;
            Battles.Add(battle);
        }
        battle.WonCount = wonCount;
    }

    public int GetWonCount(string singlePlayerId)
    {
        SinglePlayerBattleProgressData battle = Battles.Find(progress => progress.SinglePlayerId == singlePlayerId);
        return (battle != null) ? battle.WonCount : 0;
    }

    /// <summary>
    /// The campaign's battles are played in their order: the first not won yet, or the last one.
    /// </summary>
    public SinglePlayerEntry GetNextBattle()
    {
        List<SinglePlayerEntry> battles = SinglePlayerMasterList.Instance.GetEntries();
        // e.g. with battles A, B and C and only A won, B is next; with all three won, C is
        // returned again. The master list needs at least one battle.
        SinglePlayerEntry next = battles.Find(battle => GetWonCount(battle.Id) == 0);
        return (next != null) ? next : battles[battles.Count - 1];
    }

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
