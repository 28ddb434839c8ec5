/*
 * Sage tower state for one hero fusion at a time: the fusion id, the quality it will give, and
 * when it ends. StartCombination records both heroes' qualities and derives the result and end
 * time with the static rules below. EndCombination clears only the id, and the id alone marks a
 * fusion as running.
 */
using System.Xml.XPath;
using UnityEngine;

public class SageTowerData : BuildingData
{
    private string combinationId;
    private HeroQuality combinationEndQuality;
    private int combinationEndTime;

	//just in case the heroes or the player delete the squad data...
	private HeroQuality combinationAvatar1Quality;
	private HeroQuality combinationAvatar2Quality;

	public SageTowerData() : base(SAGE_TOWER_ID)
	{}

    public bool IsCombining
    {
        get { return combinationId != null; }
    }

    public string CombinationId
    {
        get { return combinationId; }
    }

    public HeroQuality CombinationEndQuality
    {
        get { return combinationEndQuality; }
    }

    public int CombinationEndTime
    {
        get { return combinationEndTime; }
    }

    public void StartCombination(int serverTime, string combinationId, HeroData hero1, HeroData hero2) 
    {
        this.combinationId = combinationId;
        combinationAvatar1Quality = hero1.Quality;
        combinationAvatar2Quality = hero2.Quality;
        combinationEndQuality = GetCombinationQuality(hero1, hero2);
        // The time follows the resulting quality, not the qualities of the two inputs.
        combinationEndTime = serverTime + GetCombinationTime(combinationEndQuality);
    }

    public void EndCombination()
    {
        combinationId = null;
    }

    /// <summary>
    /// The fused hero takes the lower quality of the two.
    /// </summary>
    public static HeroQuality GetCombinationQuality(HeroData hero1, HeroData hero2)
    {
        // Qualities are compared by their enum numbers: a hero numbered 3 and one numbered 1 fuse
        // into 1.
        return (HeroQuality)Mathf.Min((int)hero1.Quality, (int)hero2.Quality);
    }

    /// <summary>
    /// Qualities above the fourth take the fourth's time and gold.
    /// </summary>
    public static int GetCombinationTime(HeroQuality quality)
    {
        int[] times = { GameConstants.AvatarCombinationTimeQuality1, GameConstants.AvatarCombinationTimeQuality2, GameConstants.AvatarCombinationTimeQuality3, GameConstants.AvatarCombinationTimeQuality4 };
        // The quality's enum number is the index, clamped to 3, so every number from 3 up reads
        // the last entry.
        return times[Mathf.Min((int)quality, times.Length - 1)];
    }

    public static int GetCombinationCostGold(HeroQuality quality)
    {
        int[] costs = { GameConstants.AvatarCombinationCostGoldQuality1, GameConstants.AvatarCombinationCostGoldQuality2, GameConstants.AvatarCombinationCostGoldQuality3, GameConstants.AvatarCombinationCostGoldQuality4 };
        // Gold follows the same index rule as the time.
        return costs[Mathf.Min((int)quality, costs.Length - 1)];
    }
}
