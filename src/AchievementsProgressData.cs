/*
 * Stores which iteration of each achievement a player has claimed, as a list of id and iteration
 * pairs. SetClaimedIteration deletes every pair with that id before it adds the new one. Pairs
 * written through it therefore stay one per id, and GetClaimedIteration reads them back.
 */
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
        Achievements = new List<AchievementProgressData>();
    }

    /// <summary>
    /// 0 while no iteration of the achievement is claimed.
    /// </summary>
    public int GetClaimedIteration(string achievementId)
    {
        AchievementProgressData achievement = Achievements.Find(claimed => claimed.AchievementId == achievementId);
        return achievement == null ? 0 : achievement.Iteration;
    }

    public void SetClaimedIteration(string achievementId, int iteration)
    {
        // Deleting first means Find never meets an older pair for the same id. Setting achievement
        // "a" to 2 and then to 3 leaves one pair, ("a", 3), at the end of the list.
        Delete(achievementId);
        AchievementProgressData achievement = new AchievementProgressData();
        achievement.AchievementId = achievementId;
        achievement.Iteration = iteration;
        Achievements.Add(achievement);
    }
	
    public void Delete(string achievementId)
    {
        Achievements.RemoveAll(claimed => claimed.AchievementId == achievementId);
    }
	
    public void Clear()
    {
        Achievements.Clear();
    }
}
