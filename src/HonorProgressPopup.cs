/*
 * Shows the honor change after a battle. Show hands the previous points, the new points and the
 * victory flag to the popup manager, which gives them back to OnPopupInit. That builds the badge
 * list from the game constants, fills the badge slots, places the player's marker and queries the
 * default leaderboard. Once the leaderboard arrives, the friend markers are filled from the
 * entries whose player ids belong to the platform friends. A tap closes the popup once
 * ignoreInputTime has passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class HonorProgressPopup : MonoBehaviour 
{
	/// <summary>
	/// The name the popup manager knows this popup by; Show opens it by this name.
	/// </summary>
	public static string POPUP_NAME = "HonorProgressPopup";
		
	public static int TIMELINE_TILE_SEPARATION_PIXELS = 0;
	
	//increments to add friend profile pic bages in the timeline
	private static int[] INCREMENTS = { 2, 5, 10, 50, 100, 200, 300, 500, 1000 };
			
	public GUI3DPanel panel;

	public GameObject victoryFrame;
	/// <summary>
	/// Seconds after opening during which taps are ignored; the timer built from it counts down in
	/// Update.
	/// </summary>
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
	private int timelineOffsetPixels; //offset value to correct visual errors of rounding
	private int increment;		
	private int tileCount;
	private int baseHonorPoints;
	
	private List<HonorBadge> honorBadges;
	
	private CounterTimer timer = null;
	/// <summary>
	/// Static: holds the last leaderboard read, and UpdateLeaderboards reads it from here.
	/// </summary>
	private static LeaderboardData leaderboard = null;

	public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
	}

	public static void Show(int prevHonorPoints, int newHonorPoints, GUI3DPopupManager.OnCloseCallback callback, bool hideGUI, bool showVictoryFrame)
	{
		// The order prev, new, showVictoryFrame matches the casts of Params[0] to Params[2] in
		// OnPopupInit.
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, callback, prevHonorPoints, newHonorPoints, showVictoryFrame);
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
		// The honor before and after the battle, as given to Show, with the badges and the friends'
		// places.
		previousHonorPoints = (int)Params[0];
		newHonorPoints = (int)Params[1];
		victoryFrame.SetActive((bool)Params[2]);
		timer = new CounterTimer(ignoreInputTime);
		GetHonorBadges();
		// Slots past the number of badges are hidden, and badges past the number of slots are not
		// shown.
		for (int i = 0; i < badges.Length; i++)
		{
			if (i < honorBadges.Count)
			{
				badges[i].Show(honorBadges[i].HonorPoints, increment, true, false);
			}
			else
			{
				badges[i].Hide();
			}
		}
		playerPosition.Initialize(previousHonorPoints, newHonorPoints, increment, 0, 0);
		ForceLoadLeaderboard();
	}

	/// <summary>
	/// A tap once the input is taken closes the popup.
	/// </summary>
	private void Update()
	{
		// The timer keeps going below zero; only whether it is at or below zero matters.
		timer.time -= Time.deltaTime;
		if (timer.time <= 0 && Input.GetMouseButtonDown(0))
		{
			popup.Close(GUI3DPopupManager.PopupResult.Positive);
		}
	}

	private void UpdateTimeline()
	{
	}
	
	private void GetHonorBadges()
	{
		// Rebuilt on each opening, in the order GameConstants.HonorBadges enumerates.
		honorBadges = new List<HonorBadge>();
		foreach (KeyValuePair<string, string> badge in GameConstants.HonorBadges)
		{
			honorBadges.Add(new HonorBadge { HonorPoints = int.Parse(badge.Key), Title = badge.Value });
		}
	}
	
	public void ForceLoadLeaderboard()
	{
		GameServer.Instance.QueryLeaderboard(LeaderboardData.LEADERBOARD_DEFAULT_ID, OnLeaderboardForceQuery);
	}
	
	private void OnLeaderboardForceQuery(bool res, LeaderboardData leaderboard)
	{
		if (res)
		{
			// Stored in the static before UpdateLeaderboards runs, because that method reads the
			// static.
			HonorProgressPopup.leaderboard = leaderboard;
			UpdateLeaderboards();
		}
	}
	
	/// <summary>
	/// The friends ranked on the leaderboard, beside the player.
	/// </summary>
	private void UpdateLeaderboards()
	{
		string playerId = GameManager.Instance.LoginData.playerData.PlayerId;
		// The friend ids arrive through a callback, so the markers fill when it runs.
		PlatformFriendsUtil.Instance.GetFriendIds(friendIds =>
		{
			// The player's own entry is left out, and friends keep their leaderboard order.
			// Example: five markers and two matching friends show two and hide three.
			List<LeaderboardEntryData> friends = leaderboard.Entries.FindAll(entry => entry.PlayerId != playerId && friendIds.Contains(entry.PlayerId));
			for (int i = 0; i < friendPositions.Length; i++)
			{
				friendPositions[i].gameObject.SetActive(i < friends.Count);
				if (i < friends.Count)
				{
					// A friend's score is passed as both before and after, so the friend's change
					// text reads "0".
					friendPositions[i].Initialize(friends[i].Score, friends[i].Score, increment, 0, 0, friends[i].PlayerId, friends[i].PlayerName);
				}
			}
		});
	}
}
