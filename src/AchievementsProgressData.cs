using System.Collections.Generic;
using System.Xml.XPath;
using UnityEngine;

public class AchievementProgressData
{
    public string AchievementId;
    public int Iteration;
}

public class AchievementsProgressData
{
    public List<AchievementProgressData> Achievements;

    public AchievementsProgressData()
    {
    }

    /// <summary>
    /// Records the claimed Iteration for one achievement id; Delete removes a single achievement
    /// entry.
    /// </summary>
    public void SetClaimedIteration(string achievementId, int iteration)
    {
    }
	
    public void Delete(string achievementId)
    {
    }
	
    public void Clear()
    {
    }
}
