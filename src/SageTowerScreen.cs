using UnityEngine;

/// <summary>
/// Tower screen where two selected heroes are fused into a result. It extends BuildingScreen and
/// overrides its Awake and Update.
/// </summary>
public class SageTowerScreen : BuildingScreen
{
	/// <summary>
	/// A const is copied into every caller at compile time, so code in other assemblies keeps the
	/// old text until it is rebuilt.
	/// </summary>
	public const string GUI_NAME = "SageTower";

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

	private bool lastStateCombining;

	private float nextUpdateTime;

	private AvatarCombinationEntry selectedCombination;

	/// <summary>
	/// selectedHero1 and selectedHero2 are references and are null until a hero is chosen.
	/// </summary>
	private HeroData selectedHero1;

	private HeroData selectedHero2;

	private SoundChannel loopChannel;

	/// <summary>
	/// Starts at 0 until it is set.
	/// </summary>
	private int barracksSelectionSlot;

	/// <summary>
	/// Unity calls OnDisable whenever the component or its GameObject is deactivated, not only when
	/// it is destroyed.
	/// </summary>
	public void OnDisable()
	{
	}

	private void DisableLoopSound()
	{
	}

	/// <summary>
	/// Overrides BuildingScreen.Awake. The base version runs only if it is called from here.
	/// </summary>
	public override void Awake()
	{
	}

	private void TryEnableLoopSound()
	{
	}

	protected override void OnGui3dInit(GUI3D g)
	{
	}

	private void StopParticles()
	{
	}

	private void PlayParticles()
	{
	}

	private void ShowFusionInProgress()
	{
	}

	private void ShowNoFusionInProgress(bool forceReset)
	{
	}

	private void UpdateResult()
	{
	}

	/// <summary>
	/// serverTime is an int, while nextUpdateTime is a float.
	/// </summary>
	private void UpdateFusionInProgress(int serverTime)
	{
	}

	/// <summary>
	/// Overrides BuildingScreen.Update, which Unity calls every frame while the component is
	/// enabled.
	/// </summary>
	public override void Update()
	{
	}

	private void OnStartFusionClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnBuyResroucesClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}

	private void OnFinishFusionNowClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnSelectAvatar1Click(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnSelectAvatar2Click(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnSelectCombinationClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnFusionSelected(AvatarCombinationEntry entry)
	{
	}

	private void GetHeroFromBarracks(int slot)
	{
	}
}
