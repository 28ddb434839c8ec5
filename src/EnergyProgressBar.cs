using System;
using UnityEngine;

/// <summary>
/// The player's energy of one kind, as a bar and its points; a consumption plays its transition before
/// calling back.
/// </summary>
public class EnergyProgressBar : MonoBehaviour
{
	public EnergyProgressBarType type;
	public GUI3DProgressBar bar;
	public GUI3DText amountText;
	public GUI3DTransition consumeTransition;

	private Action onConsumptionPlayed;

	public void Awake()
	{
		consumeTransition.AddEventListener<GUI3DOnTransitionEndEvent>(OnConsumeTransitionEnd);
	}

	public void Update()
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		bool singlePlayer = type == EnergyProgressBarType.SinglePlayer;
		int energy = singlePlayer ? player.SpEnergy : player.MpEnergy;
		bar.Progress = (float)energy / (singlePlayer ? GameConstants.SinglePlayerMaxEnergy : GameConstants.MultiplayerMaxEnergy);
		amountText.Text = energy.ToString();
	}

	public void PlayConsumption(Action onPlayed)
	{
		onConsumptionPlayed = onPlayed;
		consumeTransition.StartTransition();
	}

	private void OnConsumeTransitionEnd(GUI3DOnTransitionEndEvent evt)
	{
		onConsumptionPlayed();
	}
}
