/*
 * Screen for fusing two heroes into a new one in the sage tower building. It keeps a chosen
 * combination and two chosen heroes, and Update checks every frame whether the tower is combining,
 * switching between a selection view and a progress view. While combining, the progress bar, time
 * and rush cost refresh once a second until the time runs out, when the completion popup opens.
 * Slot buttons open the combination chooser and a hero picker that fill the selection, and the
 * start button sends it to the game server.
 */
using UnityEngine;

public class SageTowerScreen : BuildingScreen
{
	public const string GUI_NAME = "SageTower";
	private const string SHOW_SELECT_FUSION_TRANSITION = "ShowSelectFusion";

	public SageTowerAvatarGUI resultAvatarGUI;

	public SageTowerAvatarGUI avatar1GUI;

	public SageTowerAvatarGUI avatar2GUI;

	public SageTowerSlotEffect resultEffects;

	public SageTowerSlotEffect avatar1Effects;

	public SageTowerSlotEffect avatar2Effects;

	public SageTowerFrameEffect frame;

	public ParticleSystem fusionParticles;

	public GUI3DButton startFusionButton;

	public GUI3DText fusionCostText;

	public GUI3DText fusionTimeLabel;

	public GUI3DText fusionTimeText;

	public GUI3DProgressBar fusionProgressBar;

	public GUI3DText fusionProgressTimeText;

	public GUI3DButton finishFusionNowButton;

	public GUI3DText finishFusionNowCostText;

	public GameObject availableFusionsContainer;

	public GUI3DText availableFusionsText;

	private SageTowerData sageTower;

	/// <summary>
	/// The last combining state shown. Update compares it with the tower's state to know when to
	/// rebuild the view.
	/// </summary>
	private bool lastStateCombining;

	/// <summary>
	/// Time.time at which the progress view next refreshes. A value of 0 means at once, and
	/// float.MaxValue holds refreshes while a popup is open.
	/// </summary>
	private float nextUpdateTime;

	private AvatarCombinationEntry selectedCombination;

	private HeroData selectedHero1;

	private HeroData selectedHero2;

	private SoundChannel loopChannel;

	/// <summary>
	/// The slot, 1 or 2, that the open hero picker fills; it is read in the picker's callback.
	/// </summary>
	private int barracksSelectionSlot;

	public void OnDisable()
	{
	}

	private void DisableLoopSound()
	{
	}

	public override void Awake()
	{
		base.Awake();
		startFusionButton.AddEventListener<GUI3DOnReleaseEvent>(OnStartFusionClick);
		finishFusionNowButton.AddEventListener<GUI3DOnReleaseEvent>(OnFinishFusionNowClick);
		// The result slot opens the combination chooser, and the two hero slots open hero pickers.
		resultAvatarGUI.GetComponent<GUI3DButton>().AddEventListener<GUI3DOnReleaseEvent>(OnSelectCombinationClick);
		avatar1GUI.GetComponent<GUI3DButton>().AddEventListener<GUI3DOnReleaseEvent>(OnSelectAvatar1Click);
		avatar2GUI.GetComponent<GUI3DButton>().AddEventListener<GUI3DOnReleaseEvent>(OnSelectAvatar2Click);
	}

	private void TryEnableLoopSound()
	{
	}

	protected override void OnGui3dInit(GUI3D g)
	{
		base.OnGui3dInit(g);
		// The building is cast to SageTowerData, which supplies the combining state, the
		// combination and its timing.
		sageTower = (SageTowerData)building;
		lastStateCombining = sageTower.IsCombining;
		if (lastStateCombining)
		{
			ShowFusionInProgress();
		}
		else
		{
			// Passing false keeps any combination and heroes chosen earlier.
			ShowNoFusionInProgress(false);
		}
	}

	private void StopParticles()
	{
	}

	private void PlayParticles()
	{
	}

	private void ShowFusionInProgress()
	{
		AvatarCombinationEntry entry = AvatarCombinationMasterList.Instance.GetEntry(sageTower.CombinationId);
		// The result slot shows the combination's result id without a level. Both hero slots show
		// the lock, since their click text is turned off.
		resultAvatarGUI.Show(null, true, false, entry.ResultAvatarId);
		avatar1GUI.Show(null, false);
		avatar2GUI.Show(null, false);
		resultEffects.StartHeroFusion();
		avatar1Effects.StartHeroFusion();
		avatar2Effects.StartHeroFusion();
		frame.Show(false);
		startFusionButton.gameObject.SetActive(false);
		fusionCostText.gameObject.SetActive(false);
		fusionTimeLabel.gameObject.SetActive(false);
		fusionTimeText.gameObject.SetActive(false);
		availableFusionsContainer.SetActive(false);
		fusionProgressBar.gameObject.SetActive(true);
		finishFusionNowButton.gameObject.SetActive(true);
		// Makes the next Update refresh the progress at once.
		nextUpdateTime = 0;
	}

	private void ShowNoFusionInProgress(bool forceReset)
	{
		if (forceReset)
		{
			// The selection is cleared only when a fusion has just ended, not when the screen
			// opens.
			selectedCombination = null;
			selectedHero1 = null;
			selectedHero2 = null;
		}
		// Counts the combinations whose required tower level is at most the building's level:
		// entries at levels 1, 2 and 4 give 2 on a level-2 tower.
		availableFusionsText.Text = AvatarCombinationMasterList.Instance.GetEntries().FindAll(entry => entry.SageTowerLevel <= building.Level).Count.ToString();
		availableFusionsContainer.SetActive(true);
		fusionProgressBar.gameObject.SetActive(false);
		finishFusionNowButton.gameObject.SetActive(false);
		frame.Show(true);
		UpdateResult();
	}

	private void UpdateResult()
	{
		// The start button, cost and time appear only once both heroes are chosen.
		bool ready = selectedHero1 != null && selectedHero2 != null;
		if (selectedCombination == null)
		{
			resultAvatarGUI.Show(null);
			avatar1GUI.Show(null, false);
			avatar2GUI.Show(null, false);
			resultEffects.StartWaitingHero();
			avatar1Effects.Hide();
			avatar2Effects.Hide();
		}
		else
		{
			resultAvatarGUI.Show(null, true, false, selectedCombination.ResultAvatarId);
			// Each hero slot shows the chosen hero, or, until one is picked, the avatar id the
			// combination needs.
			avatar1GUI.Show(selectedHero1, true, true, selectedCombination.Avatar1Id);
			avatar2GUI.Show(selectedHero2, true, true, selectedCombination.Avatar2Id);
			resultEffects.StartHeroSelected();
			if (selectedHero1 != null)
			{
				avatar1Effects.StartHeroSelected();
			}
			else
			{
				avatar1Effects.StartWaitingHero();
			}
			if (selectedHero2 != null)
			{
				avatar2Effects.StartHeroSelected();
			}
			else
			{
				avatar2Effects.StartWaitingHero();
			}
		}
		startFusionButton.gameObject.SetActive(ready);
		fusionCostText.gameObject.SetActive(ready);
		fusionTimeLabel.gameObject.SetActive(ready);
		fusionTimeText.gameObject.SetActive(ready);
		if (ready)
		{
			// Cost and time follow the quality derived from the two heroes. The time in seconds is
			// shown as a TimeSpan: 3700 gives 01:01:40.
			HeroQuality quality = SageTowerData.GetCombinationQuality(selectedHero1, selectedHero2);
			fusionCostText.Text = SageTowerData.GetCombinationCostGold(quality).ToString();
			fusionTimeText.Text = System.TimeSpan.FromSeconds(SageTowerData.GetCombinationTime(quality)).ToString();
		}
	}

	private void UpdateFusionInProgress(int serverTime)
	{
		// Seconds left, clamped at 0 once the end time has passed.
		int secondsLeft = Mathf.Max(0, sageTower.CombinationEndTime - serverTime);
		// Fraction done, measured against the full time for the end quality: with 3600 seconds in
		// total and 900 left, 1 - 900/3600 = 0.75.
		fusionProgressBar.Progress = 1 - (float)secondsLeft / SageTowerData.GetCombinationTime(sageTower.CombinationEndQuality);
		fusionProgressTimeText.Text = System.TimeSpan.FromSeconds(secondsLeft).ToString();
		finishFusionNowCostText.Text = PlayerData.GetRushGemCost(secondsLeft).ToString();
		// Schedules the next refresh one second later.
		nextUpdateTime = Time.time + 1;
		if (secondsLeft == 0)
		{
			// Refreshes stop while the completion popup is open. The callback passed to the popup
			// sets 0, so the following Update refreshes at once.
			nextUpdateTime = float.MaxValue;
			FusionCompletePopup.ShowEnd(serverTime, (popup, result) => nextUpdateTime = 0);
		}
	}

	public override void Update()
	{
		base.Update();
		// Does nothing until OnGui3dInit has set the tower.
		if (sageTower == null)
		{
			return;
		}
		if (sageTower.IsCombining != lastStateCombining)
		{
			lastStateCombining = sageTower.IsCombining;
			if (lastStateCombining)
			{
				ShowFusionInProgress();
			}
			else
			{
				// A fusion that has just stopped clears the old selection.
				ShowNoFusionInProgress(true);
			}
		}
		if (lastStateCombining && Time.time >= nextUpdateTime)
		{
			UpdateFusionInProgress(GameServer.Instance.ServerTime);
		}
	}

	private void OnStartFusionClick(GUI3DOnReleaseEvent evt)
	{
		// Sends the current selection with the server time and ignores the result. The view
		// changes when Update sees the tower's combining flag change.
		GameServer.Instance.StartHeroCombination(selectedCombination, selectedHero1, selectedHero2, GameServer.Instance.ServerTime, ok => { });
	}

	private void OnBuyResourcesClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}

	private void OnFinishFusionNowClick(GUI3DOnReleaseEvent evt)
	{
		// Holds refreshes while the speed-up popup is open; its callback sets 0 to resume them.
		nextUpdateTime = float.MaxValue;
		FusionCompletePopup.ShowSpeedup(GameServer.Instance.ServerTime, (popup, result) => nextUpdateTime = 0);
	}

	private void OnSelectAvatar1Click(GUI3DOnReleaseEvent evt)
	{
		GetHeroFromBarracks(1);
	}

	private void OnSelectAvatar2Click(GUI3DOnReleaseEvent evt)
	{
		GetHeroFromBarracks(2);
	}

	private void OnSelectCombinationClick(GUI3DOnReleaseEvent evt)
	{
		// The chooser opens only while no fusion is running, and its delegate is set before the
		// transition.
		if (!sageTower.IsCombining)
		{
			SelectFusionScreen.SetOnFusionSelectedDelegate(OnFusionSelected);
			GUI3DManager.Instance.ExecuteTransition(SHOW_SELECT_FUSION_TRANSITION);
		}
	}

	private void OnFusionSelected(AvatarCombinationEntry entry)
	{
		// Both chosen heroes are cleared along with the previous combination.
		selectedCombination = entry;
		selectedHero1 = null;
		selectedHero2 = null;
	}

	private void GetHeroFromBarracks(int slot)
	{
		// A slot does nothing without a combination or during a fusion.
		if (selectedCombination == null || sageTower.IsCombining)
		{
			return;
		}
		barracksSelectionSlot = slot;
		string avatarId = (slot == 1) ? selectedCombination.Avatar1Id : selectedCombination.Avatar2Id;
		// The picker offers only heroes with the slot's required avatar id that are not already in
		// either slot.
		HeroPickerPopup.Show(hero =>
		{
			// The slot is read from the field when the picked hero arrives.
			if (barracksSelectionSlot == 1)
			{
				selectedHero1 = hero;
			}
			else
			{
				selectedHero2 = hero;
			}
			UpdateResult();
		}, hero => hero.AvatarId == avatarId && hero != selectedHero1 && hero != selectedHero2);
	}
}
