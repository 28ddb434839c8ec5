using System.Collections.Generic;
using System.Text;

/// <summary>
/// Base for tutorial script steps, which check their parameters and log debug text.
/// </summary>
public abstract class TutorialScriptElement
{
	public abstract bool ValidateParameters();
	
	public abstract bool Validate();
	
	public abstract void LogDebug(StringBuilder sb);

	/// <summary>
	/// Takes the game's event while the script is on this element, and says whether it was one it waits for.
	/// </summary>
	public virtual bool OnEvent(TutorialEvent tutorialEvent)
	{
		return false;
	}

	protected static PlayerData Player
	{
		get { return GameManager.Instance.LoginData.playerData; }
	}

	/// <summary>
	/// The battle's avatars of a team (None: both teams) with an avatar id (null: any); none out of a battle.
	/// </summary>
	protected static List<Avatar> FindAvatars(AvatarTeam team, string avatarId)
	{
		BattleSimulation battle = SimulationView.Instance.BattleSimulation;
		return (battle == null) ? new List<Avatar>() : battle.Simulation.GetManager<AvatarsManager>().Avatars.FindAll(avatar => (team == AvatarTeam.None || avatar.Team == team) && (avatarId == null || avatar.AvatarEntry.Id == avatarId));
	}
}
