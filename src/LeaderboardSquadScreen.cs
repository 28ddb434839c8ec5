using UnityEngine;

/// <summary>
/// Shows the squad of the leaderboard entry that was selected.
/// </summary>
public class LeaderboardSquadScreen : MonoBehaviour
{
	public GUI3DText playerName;
	public GUI3DText positionText;
	public GUI3DText scoreText;
	public AvatarsGUIContainer avatarsGUI;

	private GUI3D gui3d;
	bool waiting = false;
	GUI3DPopup processingPopup = null;

	/// <summary>
	/// Static, so SetLeaderboardEntry can be called before the screen exists.
	/// </summary>
	static LeaderboardEntryData entryData;
	static SquadData squadData;

	/// <summary>
	/// Call this before the screen opens so it knows which entry to load.
	/// </summary>
	public static void SetLeaderboardEntry(LeaderboardEntryData entryData)
	{
	}

	public void Awake()
	{
	}
	
	private void OnGui3dInit(GUI3D gui)
	{
	}
	
	private void OnSquadData(bool res, SquadData squadData)
	{
	}
	
	private void UpdateHeroes()
	{
	}
	
	public void Update()
	{
	}
}
