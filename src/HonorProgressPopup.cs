using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Popup that animates honor points from a previous to a new total along a badge timeline.
/// </summary>
public class HonorProgressPopup : MonoBehaviour 
{
	/// <summary>
	/// Static and not const, so it can be reassigned at runtime.
	/// </summary>
	public static string POPUP_NAME = "HonorProgressPopup";
		
	/// <summary>
	/// Zero means timeline tiles are placed with no gap between them.
	/// </summary>
	public static int TIMELINE_TILE_SEPARATION_PIXELS = 0;
	
	//increments to add friend profile pic bages in the timeline
	private static int[] INCREMENTS = { 2, 5, 10, 50, 100, 200, 300, 500, 1000 };
			
	public GUI3DPanel panel;

	public GameObject victoryFrame;
	public float ignoreInputTime = 0.0f;
	public HonorBadgeGUI[] timeline;
	public HonorBadgeGUI[] badges;
	public HonorProgressPosition playerPosition;
	public HonorProgressPosition[] friendPositions;
	public HonorProgressPrizeGUI[] claimedPrizeGUIs;
	
	private GUI3DPopup popup;
	
	private int previousHonorPoints;
	private int newHonorPoints;
	private MultiPlayerPrizeEntry[] claimedEntries;
	
	private int timelineLengthPixels;
	private int timelineLengthHonorPoints;
	/// <summary>
	/// Pixel correction kept apart so that integer rounding does not drift the tiles.
	/// </summary>
	private int timelineOffsetPixels; //offset value to correct visual errors of rounding
	private int increment;		
	private int tileCount;
	private int baseHonorPoints;
	
	private List<HonorBadge> honorBadges;
	
	private CounterTimer timer = null;
	/// <summary>
	/// Static, so one leaderboard is shared by every instance of this popup.
	/// </summary>
	private static LeaderboardData leaderboard = null;

	public void Awake()
	{
	}

	public static void Show(int prevHonorPoints, int newHonorPoints, GUI3DPopupManager.OnCloseCallback callback, bool hideGUI, bool showVictoryFrame)
	{
	}

	public void HideBadges()
	{
	}
	
	public void HidePrizes()
	{
	}

	private void InitializeVisibleTiles()
	{
	}

	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{		
	}

	private void Update()
	{
	}

	private void UpdateTimeline()
	{
	}
	
	private void GetHonorBadges()
	{
	}
	
	public void ForceLoadLeaderboard()
	{
	}
	
	private void OnLeaderboardForceQuery(bool res, LeaderboardData leaderboard)
	{
	}
	
	private void UpdateLeaderboards()
	{
	}
}
