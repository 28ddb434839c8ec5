using System;
using UnityEngine;

/// <summary>
/// A battle of the defence log: who fought it and the honor it took, with its replay and revenge.
/// </summary>
public class SelectBattleButton : MonoBehaviour
{
	public GUI3DText opponentText;
	public GUI3DText honorPointsText;
	public GUI3DButton replayButton;
	public GUI3DButton revengeButton;

	private MultiplayerBattleData battle;
	private Action<MultiplayerBattleData> onReplay;
	private Action<MultiplayerBattleData> onRevenge;

	public void Awake()
	{
		replayButton.AddEventListener<GUI3DOnReleaseEvent>(evt => onReplay(battle));
		revengeButton.AddEventListener<GUI3DOnReleaseEvent>(evt => onRevenge(battle));
	}

	public void Init(MultiplayerBattleData battle, string opponentId, Action<MultiplayerBattleData> onReplay, Action<MultiplayerBattleData> onRevenge)
	{
		this.battle = battle;
		this.onReplay = onReplay;
		this.onRevenge = onRevenge;
		opponentText.Text = opponentId;
		honorPointsText.Text = battle.enemyDeltaHonorPoints.ToString();
	}
}
