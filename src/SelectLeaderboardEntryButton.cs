using UnityEngine;
using System;

/// <summary>
/// Single leaderboard row that reports clicks with its entry data.
/// </summary>
public class SelectLeaderboardEntryButton : GUI3DObject
{
	public GUI3DButton button;
	public GUI3DText playerName;
	public GUI3DText positionText;
	public GUI3DText scoreText;
	
	private LeaderboardEntryData entryData;
	private Action<LeaderboardEntryData> onEntryClicked;
	
	/// <summary>
	/// Hidden in the inspector because it is set at runtime and not in the scene.
	/// </summary>
	[HideInInspector]
	public Transform trans;
	
	protected override void Awake()
	{
	}

	public void OnDisable()
	{
	}
	
	private void OnClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	public void Init(LeaderboardEntryData entryData, Action<LeaderboardEntryData> onEntryClicked)
	{
	}
	
	public void EnableButtons()
	{
	}
	
	public void DisableButtons()
	{
	}
}
