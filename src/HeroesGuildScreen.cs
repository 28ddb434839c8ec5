/*
 * The guild building screen picks one of two subscreens by whether the logged-in player has guild
 * data: the guild info for a member, the action choices otherwise. Init activates and fills the
 * chosen subscreen and schedules its opening transition. Update starts that transition once the
 * scheduled time is reached.
 */
using UnityEngine;

public class HeroesGuildScreen : BuildingScreen
{
	public const string GUI_NAME = "HeroesGuild";
	
	private const float START_TRANSITIONS_DELAY = 0.75f;
	
	public GUI3DTransition selectActionTransition;
	public GUI3DTransition guildInfoTransition;
	
	public HeroesGuildInfoScreen guildInfoScreen;
	public HeroesGuildSelectActionScreen selectActionScreen;
	
	/// <summary>
	/// A value of -1 means no transition is pending; Update sets it back to -1 after starting one,
	/// so each Init plays its transition once.
	/// </summary>
	private float startTransitionTime = -1.0f;
	
	protected override void OnGui3dInit(GUI3D g)
	{
		base.OnGui3dInit(g);
		Init(false);
	}
	
	/// <summary>
	/// The guild's info for a member, the choices of a player without a guild otherwise.
	/// </summary>
	public void Init(bool delayStartTransitions)
	{
		bool inGuild = GameManager.Instance.LoginData.playerData.GuildData != null;
		guildInfoScreen.gameObject.SetActive(inGuild);
		selectActionScreen.gameObject.SetActive(!inGuild);
		if (inGuild)
			guildInfoScreen.Init();
		else
			selectActionScreen.Init();
		// Example: Init(true) at time 10 schedules the transition for 10.75; Init(false) schedules
		// it for the current time.
		startTransitionTime = Time.time + (delayStartTransitions ? START_TRANSITIONS_DELAY : 0);
	}
	
	public override void Update ()
	{
		base.Update();
		if (startTransitionTime >= 0 && Time.time >= startTransitionTime)
		{
			// The transition is chosen by the subscreen Init left active.
			startTransitionTime = -1.0f;
			(guildInfoScreen.gameObject.activeSelf ? guildInfoTransition : selectActionTransition).StartTransition();
		}
	}
}
