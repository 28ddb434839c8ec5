/*
 * Shows the default leaderboard. It is kept in a static session variable and reused across
 * openings until the server time reaches its expiration, after which Show queries again. Update
 * writes the seconds left and calls Show once they run out. Clicking an entry hands it to the
 * squad screen before the transition there.
 */
using UnityEngine;

public class LeaderboardScreen : MonoBehaviour
{
	private const string SHOW_LEADERBOARD_SQUAD_TRANSITION = "ShowLeaderboardSquad";

	public GUI3DText refreshText;
	public GUI3DText refreshingNowText;
	public LeaderboardEntriesList leaderboardEntriesList;

	bool waiting = false;
	GUI3DPopup processingPopup = null;
	bool canEnable = false;
	
	/// <summary>
	/// Static, so the leaderboard read survives the screen closing.
	/// </summary>
	static SessionVariable<LeaderboardData> leaderboard = new SessionVariable<LeaderboardData>();
	static float nextRefreshTime = 0;
	static float lastScrollOffset = 0;
	
	public bool CanEnable
	{
		set
		{
		}
	}

	public void OnDisable()
	{
	}

	public void OnEnable()
	{
		Show();
	}
	
	/// <summary>
	/// The leaderboard read holds until its expiry; then it is queried again.
	/// </summary>
	public void Show()
	{
		// Example: with expiration 1000, server time 990 reuses the board, while 1000 queries
		// again.
		if (leaderboard.Value != null && GameServer.Instance.ServerTime < leaderboard.Value.ExpirationTime)
		{
			leaderboardEntriesList.Show(OnEntryClicked, leaderboard.Value.Entries);
		}
		else if (!waiting)
		{
			// Update calls Show every frame once the board has expired, so this flag keeps it to
			// one query in flight.
			waiting = true;
			GameServer.Instance.QueryLeaderboard(LeaderboardData.LEADERBOARD_DEFAULT_ID, OnLeaderboardQuery);
		}
	}

	private void OnLeaderboardQuery(bool res, LeaderboardData leaderboard)
	{
		// On failure the flag clears and the old board stays, so the next expired frame queries
		// again.
		waiting = false;
		if (res)
		{
			LeaderboardScreen.leaderboard.Value = leaderboard;
			leaderboardEntriesList.Show(OnEntryClicked, leaderboard.Entries);
		}
	}

	private void OnEntryClicked(LeaderboardEntryData entry)
	{
		LeaderboardSquadScreen.SetLeaderboardEntry(entry);
		GUI3DManager.Instance.ExecuteTransition(SHOW_LEADERBOARD_SQUAD_TRANSITION);
	}

	public void Update()
	{
		// The seconds left until the leaderboard is read again.
		if (leaderboard.Value != null)
		{
			int left = leaderboard.Value.ExpirationTime - GameServer.Instance.ServerTime;
			// Clamped at zero: 3 seconds past expiry shows "0".
			refreshText.Text = Mathf.Max(left, 0).ToString();
			if (left <= 0)
			{
				Show();
			}
		}
	}
}
