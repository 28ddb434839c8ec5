/*
 * One leaderboard row: the name, position and score of its entry, with a click handing the entry
 * to the callback set by Init. Awake keeps the transform in trans; EnableButtons and
 * DisableButtons do nothing.
 */
using UnityEngine;
using System;

public class SelectLeaderboardEntryButton : GUI3DObject
{
	public GUI3DButton button;
	public GUI3DText playerName;
	public GUI3DText positionText;
	public GUI3DText scoreText;
	
	private LeaderboardEntryData entryData;
	private Action<LeaderboardEntryData> onEntryClicked;
	
	[HideInInspector]
	public Transform trans;
	
	protected override void Awake()
	{
		base.Awake();
		trans = transform;
		button.AddEventListener<GUI3DOnReleaseEvent>(OnClick);
	}

	public void OnDisable()
	{
	}
	
	private void OnClick(GUI3DOnReleaseEvent evt)
	{
		// Init has to run first, or the callback is null.
		onEntryClicked(entryData);
	}
	
	public void Init(LeaderboardEntryData entryData, Action<LeaderboardEntryData> onEntryClicked)
	{
		this.entryData = entryData;
		this.onEntryClicked = onEntryClicked;
		playerName.Text = entryData.PlayerName;
		positionText.Text = entryData.Position.ToString();
		scoreText.Text = entryData.Score.ToString();
	}
	
	public void EnableButtons()
	{
	}
	
	public void DisableButtons()
	{
	}
}
