using UnityEngine;

/// <summary>
/// Quest arena screen with tiers, requirements, energy and the animations for scrolling and the
/// last battle won.
/// </summary>
public class QuestArenaScreen : MonoBehaviour 
{
    private const float SCROLL_ANIMATION_START_DELAY = 0.25f;
    /// <summary>
    /// Caps the scroll duration; at 0.5 s per item, anything over 3 items uses the 1.5 s maximum.
    /// </summary>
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
	/// Separate flags for the two kinds of server call that can be pending.
	/// </summary>
	bool waitingCreateBattle = false;
	bool waitingRechargeHeroes = false;
	
	// scroll animation
    float scrollAnimationTime = 0.0f;
    float scrollAnimationOffset;
    float scrollAnimationTimeTotal;
    /// <summary>
    /// Static with the quest id, so the scroll animation plays once per quest and not on every
    /// open.
    /// </summary>
    static bool scrollAnimationPlayed = false;
    static string scrollAnimationPlayedQuestId = null;
    
	// last battle won animation
    static bool playLastBattleWonAnimation = false;
	float lastBattleWonAnimationTime = 0;
	
	/// <summary>
	/// First tier, kept for reference.
	/// </summary>
	QuestTemplateArenaTierData tier0;
	
	public static void SetPlayLastBattleWonAnimation(bool play)
	{
	}
	
	float nextQuestTimeUpdate = 0;
	
	public void Awake()
	{
	}
	
	private void OnGui3dInit(GUI3D gui)
	{
	}
	
	private void StartLastBattleWonAnimation()
	{
	}
	
	private void StopLastBattleWonAnimation()
	{
	}
	
	private void UpdateLastBattleWonAnimation()
	{
	}
	
	private void UpdateBonus()
	{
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
	
	private void ScrollToCurrentTier()
	{
	}
	
	private void UpdateDifficulty()
	{
		// Difficulty is updated only after the scroll animation has played once.
		if (QuestArenaScreen.scrollAnimationPlayed == false) return;
	}
	
	private void UpdateRequirement(GameObject container, GUI3DText text, GameObject check, GameObject cross,
		string reqDescription, QuestRequirementType reqType, QuestRequirementFilterType reqFilterType, string reqId, int reqAmount)
	{
	}
	
	public void OnDisable()
	{
	}

	public void Update()
	{
	}
	
	/// <summary>
	/// LateUpdate runs after all Update calls, so layout positions are final by then.
	/// </summary>
	public void LateUpdate()
	{
	}
	
	private void UpdateArrowPlayerPosition()
	{
	}
	
	private void UpdateQuestTime()
	{
	}
	
	private void OnAttackClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	private void OnLowEnergyPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}
	
	private void OnEnergyConsumptionPlayed()
	{
	}
	
	private void OnBattleCreated(bool res, QuestArenaBattleData battleData)
	{
	}		
}
