/*
 * Shows one hero on the results screen, with the XP and gold it won and a dead notice if it died.
 * SetHero activates the object, writes the gold at once and starts an XP counter. Update advances
 * that counter each frame until one second has passed, then StopPlayingWonXpAmount writes the
 * exact won amount.
 */
using UnityEngine;


public class ResultScreenAvatarGUI : AvatarGUI
{
	public GUI3DText specialText;
	public GUI3DTransition specialTextTransition;
	public GUI3DText wonXpAmount;
	public GUI3DTransition wonXpTransition;
	public GUI3DText wonGoldAmount;
	public GUI3DTransition wonGoldTransition;
	public ResultScreenSkillGUI updatedSkill;
	public GUI3DTransition updatedSkillTransition;
	public Animation updateSkillIconAnimation;

	GUI3DTransition transition;
    TutorialArrowTarget tutorialArrowTarget;

	bool waitingTransition;
	bool waitingWonGold;
	bool waitingWonXp;
	bool waitingUpdatedSkill;
	bool waitingSpecialText;
	bool showSpecialText;
	
	int wonGold;
	
	SoundChannel soundXpGainLoop;
	SoundChannel soundXpGainLoop2;

	bool playingWonXpAmount;
	int playingWonXpAmountValue;
	float playingWonXpAmountDuration;
	float playingWonXpAmountTime;



	bool skillUpdatedLevel;
	int activeSkillUpdatedLevel;
	int passiveSkill1UpdatedLevel;
	int passiveSkill2UpdatedLevel;
    
    protected override void Awake()
    {
    }

    protected override void OnDisable()
    {
    }

    /// <summary>
    /// Only deactivates the object; a later SetHero activates it again.
    /// </summary>
    public override void Hide()
    {
        gameObject.SetActive(false);
    }
    
	public void SetHero(HeroData hero, int wonXp, int wonGold, bool alive)
	{
		gameObject.SetActive(true);
		this.wonGold = wonGold;
		wonGoldAmount.Text = wonGold.ToString();
		// The final value of the XP count-up, read on every frame of the animation.
		playingWonXpAmountValue = wonXp;
		// A dead hero gets the special text; showSpecialText records that case.
		showSpecialText = !alive;
		specialText.SetLocaleId(alive ? "" : "RESULT_HERO_DEAD");
		StartPlayingWonXpAmount();
	}

	void StopPlayingWonXpAmount()
	{
		// Clearing the flag makes Update stop calling UpdatePlayingWonXpAmount.
		playingWonXpAmount = false;
		wonXpAmount.Text = playingWonXpAmountValue.ToString();
	}

	void StartPlayingWonXpAmount()
	{
		// The XP shown counts up to the XP won over a second.
		playingWonXpAmount = true;
		playingWonXpAmountTime = 0;
		playingWonXpAmountDuration = 1;
	}

	void UpdatePlayingWonXpAmount()
	{
		playingWonXpAmountTime += Time.deltaTime;
		// Shown XP is the won XP times the elapsed fraction, capped at 1 and truncated. For
		// example, 150 XP at 0.5 seconds shows 75, and at 1 second or later it shows 150.
		wonXpAmount.Text = ((int)(playingWonXpAmountValue * Mathf.Min(playingWonXpAmountTime / playingWonXpAmountDuration, 1))).ToString();
		// At the end the exact value is written, so truncation never leaves the final number
		// short.
		if (playingWonXpAmountTime >= playingWonXpAmountDuration)
		{
			StopPlayingWonXpAmount();
		}
	}
	
	void UpdateTutorialArrowTarget(int lastLevel, int lastXp)
	{
	}

	void UpdateSpecialText(int lastLevel, int lastXp)
	{
	}

	void OnTransitionEndedEvent(GUI3DOnTransitionEndEvent evt)
	{
	}

	void OnWonXpTransitionEndedEvent(GUI3DOnTransitionEndEvent evt)
	{
	}

	void PlaySpecialText()
	{
	}

	void OnWonGoldTransitionEndedEvent(GUI3DOnTransitionEndEvent evt)
	{
	}

	void OnSpecialTextTransitionEndedEvent(GUI3DOnTransitionEndEvent evt)
	{
	}

	void OnUpdatedSkillTransitionEndedEvent(GUI3DOnTransitionEndEvent evt)
	{
	}

	protected override void OnPlayWonXpAnimationStarted()
	{
	}

	protected override void OnPlayWonXpAnimationEnded()
	{
	}

	void StopSoundXpGainLoop()
	{
	}
	
	void UpdateSoundXpGainLoop()
	{
	}

	protected override void OnModelUpdated()
	{
	}

	protected override void OnLevelUp()
	{
	}
	
	/// <summary>
	/// Only the XP counter runs here, and only while it is playing.
	/// </summary>
	public override void Update()
	{
		if (playingWonXpAmount)
		{
			UpdatePlayingWonXpAmount();
		}
	}
}
