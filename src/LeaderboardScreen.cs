using UnityEngine;

/// <summary>
/// Leaderboard screen with a refresh countdown.
/// </summary>
public class LeaderboardScreen : MonoBehaviour
{
	public GUI3DText refreshText;
	public GUI3DText refreshingNowText;
	public LeaderboardEntriesList leaderboardEntriesList;

	bool waiting = false;
	GUI3DPopup processingPopup = null;
	bool canEnable = false;
	
	/// <summary>
	/// Static session variable, so the leaderboard data is shared between screen instances.
	/// </summary>
	static SessionVariable<LeaderboardData> leaderboard = new SessionVariable<LeaderboardData>();
	/// <summary>
	/// Static, so the refresh countdown goes on across reopens.
	/// </summary>
	static float nextRefreshTime = 0;
	/// <summary>
	/// Static, so the scroll position is restored when the screen returns.
	/// </summary>
	static float lastScrollOffset = 0;
	
	/// <summary>
	/// Write-only property, so there is no getter.
	/// </summary>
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
	}
	
	public void Show()
	{
	}

	private void OnLeaderboardQuery(bool res, LeaderboardData leaderboard)
	{
	}

	private void OnEntryClicked(LeaderboardEntryData entry)
	{
	}

	public void Update()
	{
	}
}
