/*
 * Shows one leaderboard entry's name, position, score and squad. SetLeaderboardEntry has to run
 * before the GUI init, which reads that entry and asks the server for the squad of its player id.
 * A successful reply stores the squad and shows its avatars.
 */
using UnityEngine;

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
	/// Static, set by SetLeaderboardEntry; left null, the init's reads of it throw.
	/// </summary>
	static LeaderboardEntryData entryData;
	static SquadData squadData;

	public static void SetLeaderboardEntry(LeaderboardEntryData entryData)
	{
		LeaderboardSquadScreen.entryData = entryData;
	}

	public void Awake()
	{
	}
	
	private void OnGui3dInit(GUI3D gui)
	{
		gui3d = gui;
		playerName.Text = entryData.PlayerName;
		positionText.Text = entryData.Position.ToString();
		scoreText.Text = entryData.Score.ToString();
		GameServer.Instance.ReadSquadData(entryData.PlayerId, OnSquadData);
	}
	
	private void OnSquadData(bool res, SquadData squadData)
	{
		// On failure the avatars stay as they were.
		if (res)
		{
			LeaderboardSquadScreen.squadData = squadData;
			UpdateHeroes();
		}
	}
	
	private void UpdateHeroes()
	{
		avatarsGUI.Show(squadData);
	}
	
	public void Update()
	{
	}
}
