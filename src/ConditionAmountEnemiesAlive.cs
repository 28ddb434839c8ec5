/*
 * True while the number of living opponents is between minAmount and maxAmount, both included.
 * With 1 and 2, three enemies fail.
 */
using UnityEngine;

public class ConditionAmountEnemiesAlive : ConditionTreeNode
{
    int minAmount;
    int maxAmount;

    public ConditionAmountEnemiesAlive(int minAmount, int maxAmount)
    {
        this.minAmount = minAmount;
        this.maxAmount = maxAmount;
    }

    protected override bool Evaluate()
    {
        int enemiesAlive = blackboard.EnemiesAlive;
        return enemiesAlive >= minAmount && enemiesAlive <= maxAmount;
    }
}
