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

    /// <summary>
    /// Both heroes are passed in with the combination id and server time when the combination
    /// starts.
    /// </summary>
    public void StartCombination(int serverTime, string combinationId, HeroData hero1, HeroData hero2) 
    {
    }
}
