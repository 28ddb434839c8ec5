/*
 * The arena quest screen. On GUI init it reads the login's active quest and fills the title,
 * description, the energy of the quest's type, the bonus, the single requirement, the tier list,
 * the player's won count and the time left; attacking is allowed only when the requirement is met.
 * An attack brings both energies up to date, offers the recharge at zero, and otherwise plays the
 * consumption animation before asking the server for a battle. A static flag lets the
 * last-battle-won effect be requested before the screen opens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuestArenaScreen : MonoBehaviour 
{
    private const float SCROLL_ANIMATION_START_DELAY = 0.25f;
    private const float SCROLL_ANIMATION_MAX_DURATION = 1.5f;
    private const float SCROLL_TIME_PER_ITEM = 0.5f;
    private const float LAST_BATTLE_WON_ANIMATION_DURATION = 1.0f; // in seconds
	private const float LAST_BATTLE_WON_ANIMATION_DELAY = 0.5f; // in seconds
	
	private GUI3D gui3d;
	public GUI3DText titleText;
	public GUI3DText descriptionText;
	public GUI3DObject icon;
	public GUI3DText remainingTimeText;
	public GUI3DText[] stageDifficultyTexts;
	public EnergyProgressBar singlePlayerEnergy;
	public EnergyProgressBar multiplayerEnergy;
	public GUI3DButton attackButton;
	public GUI3DObject attackButtonEnergySinglePlayer;
	public GUI3DObject attackButtonEnergyMultiplayer;
	public GUI3DObject playerPosition;
	public GUI3DText playerPositionText;
	public ParticleSystem playerPositionFx;
	public GUI3DText bonusDescriptionText;
	public GameObject requirement1Container;
	public GUI3DText requirement1Text;
	public GameObject requirement1Check;
	public GameObject requirement1Cross;
	public QuestArenaPositionsLayoutList positionsList;
	
	QuestData questData;
	/// <summary>
	/// Set from an attack until the server replies, while further attacks, retries included, are
	/// ignored.
	/// </summary>
	bool waitingCreateBattle = false;
	bool waitingRechargeHeroes = false;
	
	// scroll animation
    float scrollAnimationTime = 0.0f;
    float scrollAnimationOffset;
    float scrollAnimationTimeTotal;
    static bool scrollAnimationPlayed = false;
    static string scrollAnimationPlayedQuestId = null;
    
	// last battle won animation
    static bool playLastBattleWonAnimation = false;
	/// <summary>
	/// Seconds since the effect started.
	/// </summary>
	float lastBattleWonAnimationTime = 0;
	
	QuestTemplateArenaTierData tier0;
	
	public static void SetPlayLastBattleWonAnimation(bool play)
	{
		playLastBattleWonAnimation = play;
	}
	
	/// <summary>
	/// Starts at 0, so the first Update writes the time at once.
	/// </summary>
	float nextQuestTimeUpdate = 0;
	
	public void Awake()
	{
		attackButton.AddEventListener<GUI3DOnReleaseEvent>(OnAttackClick);
	}
	
	/// <summary>
	/// The login's quest with its tiers; a squad that misses the requirement cannot attack.
	/// </summary>
	private void OnGui3dInit(GUI3D gui)
	{
		gui3d = gui;
		questData = GameManager.Instance.LoginData.activeQuest;
		QuestTemplateData template = questData.Template;
		titleText.Text = template.Name;
		descriptionText.Text = template.Description;
		// Any energy type other than SinglePlayer shows the multiplayer energy.
		bool singlePlayer = template.UseEnegyType == QuestUseEnergyType.SinglePlayer;
		singlePlayerEnergy.gameObject.SetActive(singlePlayer);
		attackButtonEnergySinglePlayer.gameObject.SetActive(singlePlayer);
		multiplayerEnergy.gameObject.SetActive(!singlePlayer);
		attackButtonEnergyMultiplayer.gameObject.SetActive(!singlePlayer);
		UpdateBonus();
		UpdateRequirement(requirement1Container, requirement1Text, requirement1Check, requirement1Cross, template.RequirementDescription1,
			template.RequirementType1, template.RequirementFilter1, template.RequirementId1, template.RequirementAmount1);
		// Reads the check object UpdateRequirement has just set, so it has to follow that call;
		// with requirement type None the container hides but the check still holds
		// IsRequirementMet's answer.
		attackButton.SetEnable(requirement1Check.activeSelf);
		// A copy of the template's tiers is passed on.
		positionsList.Show(new List<QuestTemplateArenaTierData>(template.Tiers), questData);
		ScrollToCurrentTier();
		UpdateQuestTime();
		if (playLastBattleWonAnimation)
		{
			StartLastBattleWonAnimation();
		}
	}
	
	private void StartLastBattleWonAnimation()
	{
		// Counted from zero for each start.
		lastBattleWonAnimationTime = 0;
		playerPositionFx.gameObject.SetActive(true);
	}
	
	private void StopLastBattleWonAnimation()
	{
		playLastBattleWonAnimation = false;
		playerPositionFx.gameObject.SetActive(false);
	}
	
	private void UpdateLastBattleWonAnimation()
	{
		lastBattleWonAnimationTime += Time.deltaTime;
		// The effect ends 0.5 + 1.0 = 1.5 seconds after it starts.
		if (lastBattleWonAnimationTime >= LAST_BATTLE_WON_ANIMATION_DELAY + LAST_BATTLE_WON_ANIMATION_DURATION)
		{
			StopLastBattleWonAnimation();
		}
	}
	
	private void UpdateBonus()
	{
		// A bonus of 10 on "Attack" reads "+10% Attack".
		bonusDescriptionText.Text = "+" + questData.Template.BonusAttributeModifierPercent + "% " + questData.Template.BonusAttributeModifierId;
	}
	
	private void StartScrollAnimation()
	{
	}
	
	private void StopScrollAnimation()
	{
	}

	private void UpdateScrollAnimation()
	{
	}
	
	/// <summary>
	/// The player's marker shows the battles won.
	/// </summary>
	private void ScrollToCurrentTier()
	{
		playerPositionText.Text = GameManager.Instance.LoginData.playerData.QuestProgress.GetWonCount(questData.Id).ToString();
	}
	
	private void UpdateDifficulty()
	{
		if (QuestArenaScreen.scrollAnimationPlayed == false) return;
	}
	
	private void UpdateRequirement(GameObject container, GUI3DText text, GameObject check, GameObject cross,
		string reqDescription, QuestRequirementType reqType, QuestRequirementFilterType reqFilterType, string reqId, int reqAmount)
	{
		bool met = QuestTemplateData.IsRequirementMet(GameManager.Instance.LoginData.playerData.Squad, reqType, reqFilterType, reqId, reqAmount);
		// With type None the row hides.
		container.SetActive(reqType != QuestRequirementType.None);
		text.Text = reqDescription;
		check.SetActive(met);
		cross.SetActive(!met);
	}
	
	public void OnDisable()
	{
		// Clears the static flag too, so leaving mid-effect cancels it rather than resuming it
		// next time.
		StopLastBattleWonAnimation();
	}

	public void Update()
	{
		if (Time.time >= nextQuestTimeUpdate)
		{
			UpdateQuestTime();
		}
		if (playLastBattleWonAnimation)
		{
			UpdateLastBattleWonAnimation();
		}
	}
	
	public void LateUpdate()
	{
	}
	
	private void UpdateArrowPlayerPosition()
	{
	}
	
	private void UpdateQuestTime()
	{
		remainingTimeText.Text = TimeSpan.FromSeconds(questData.GetSecondsLeft(GameServer.Instance.ServerTime)).ToString();
		nextQuestTimeUpdate = Time.time + 1;
	}
	
	/// <summary>
	/// The attack spends a point of the energy the quest names: without one the recharge is offered.
	/// </summary>
	private void OnAttackClick(GUI3DOnReleaseEvent evt)
	{
		if (waitingCreateBattle)
		{
			return;
		}
		PlayerData player = GameManager.Instance.LoginData.playerData;
		bool singlePlayer = questData.Template.UseEnegyType == QuestUseEnergyType.SinglePlayer;
		// Both energies are brought up to the server time before the check.
		player.UpdateSinglePlayerEnergy(GameServer.Instance.ServerTime);
		player.UpdateMultiplayerEnergy(GameServer.Instance.ServerTime);
		// With 0 energy of the quest's type the recharge popup shows and no battle is asked for.
		if ((singlePlayer ? player.SpEnergy : player.MpEnergy) <= 0)
		{
			RechargeEnergyPopup.Show(OnLowEnergyPopupClosed);
			return;
		}
		// Set before the animation, so taps while it plays are ignored.
		waitingCreateBattle = true;
		(singlePlayer ? singlePlayerEnergy : multiplayerEnergy).PlayConsumption(OnEnergyConsumptionPlayed);
	}
	
	private void OnLowEnergyPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
		if (result == GUI3DPopupManager.PopupResult.Positive)
		{
			// A positive close runs the whole attack check again.
			OnAttackClick(null);
		}
	}
	
	private void OnEnergyConsumptionPlayed()
	{
		// The battle is asked for only once the consumption animation has played.
		GameServer.Instance.CreateQuestArenaBattle(questData, SelectBattleScreen.BATTLE_TIME, OnBattleCreated);
	}
	
	private void OnBattleCreated(bool res, QuestArenaBattleData battleData)
	{
		// On failure the attack is simply allowed again.
		waitingCreateBattle = false;
		if (res)
		{
			GameManager.Instance.StartBattle(battleData, GameMode.QuestArena);
		}
	}		
}
