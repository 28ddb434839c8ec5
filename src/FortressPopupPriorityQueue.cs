using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for popups that show at most once per session; hasShownPopup keeps that state for each
/// provider instance.
/// </summary>
public abstract class UniqueSessionFortressPopupProvider : FortressPopupProvider
{
	private bool hasShownPopup;

	/// <summary>
	/// Lets a provider ask to skip the ordering by GetPriority.
	/// </summary>
	public abstract bool IgnorePriority();

	public abstract int GetPriority();

	/// <summary>
	/// Subclasses give their own show condition here, separate from the once-per-session check.
	/// </summary>
	protected abstract bool OnCanShowPopup();

	protected abstract void OnShowPopup();

	public bool CanShowPopup()
	{
		return !hasShownPopup && OnCanShowPopup();
	}

	public void ShowPopup()
	{
		hasShownPopup = true;
		OnShowPopup();
	}

	/// <summary>
	/// Public so the queue can reset a provider's show condition.
	/// </summary>
	public void ResetCriteria()
	{
		hasShownPopup = false;
	}
}
public class NewQuestAvailablePopupProvider : UniqueSessionFortressPopupProvider
{
	public override bool IgnorePriority()
	{
		return false;
	}

	public override int GetPriority()
	{
		return 0;
	}

	/// <summary>
	/// The quest the login gave, while the client still counts time in it.
	/// </summary>
	protected override bool OnCanShowPopup()
	{
		QuestData quest = GameManager.Instance.LoginData.activeQuest;
		return quest != null && quest.GetSecondsLeft(GameServer.Instance.ServerTime) > 0;
	}

	/// <summary>
	/// The popup shows once the quest's template is read.
	/// </summary>
	protected override void OnShowPopup()
	{
		QuestData quest = GameManager.Instance.LoginData.activeQuest;
		GameServer.Instance.GetQuestTemplate(quest.Id, (ok, template) =>
		{
			if (ok)
			{
				quest.Template = template;
				GUI3DPopupManager.Instance.ShowPopup(NewQuestPopup.POPUP_NAME, null, quest);
			}
		});
	}
}
/// <summary>
/// Derives from FortressPopupProvider directly, so it gets none of the once-per-session handling.
/// </summary>
public class NewGuildWarStartedPopupProvider : FortressPopupProvider
{
	/// <summary>
	/// The war and state last shown, here or by the leader's StartWar: each state of a war is told once a session.
	/// </summary>
	private static string shownWarState;

	public bool IgnorePriority()
	{
		return false;
	}

	public int GetPriority()
	{
		return 0;
	}

	public bool CanShowPopup()
	{
		GuildWarData war = War();
		return war != null && war.Id + war.State != shownWarState;
	}

	public void ShowPopup()
	{
		GuildWarData war = War();
		Shown(war);
		string popupName = (war.State == GuildWarState.Preparation) ? GuildWarStartedPreparationPopup.POPUP_NAME : (war.State == GuildWarState.War) ? GuildWarStartedWarPopup.POPUP_NAME : GuildWarEndedPopup.POPUP_NAME;
		GUI3DPopupManager.Instance.ShowPopup(popupName, null, war);
	}

	public static void Shown(GuildWarData war)
	{
		shownWarState = war.Id + war.State;
	}

	private static GuildWarData War()
	{
		GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
		return (guild != null) ? guild.ActiveWarData : null;
	}

	public void ResetCriteria()
	{
	}
}
public class NewSpecialOffersPopupProvider : UniqueSessionFortressPopupProvider
{
	public override bool IgnorePriority()
	{
		return false;
	}

	public override int GetPriority()
	{
		return 0;
	}

	protected override bool OnCanShowPopup()
	{
		return false;
	}

	protected override void OnShowPopup()
	{
	}
}
public class NewBuildingUpgradeAvailablePopupProvider : FortressPopupProvider
{
	public bool IgnorePriority()
	{
		return false;
	}

	public int GetPriority()
	{
		return 0;
	}

	public bool CanShowPopup()
	{
		return false;
	}

	public void ResetCriteria()
	{
	}

	public void ShowPopup()
	{
	}
}
public class GuildUpdatesPopupProvider : FortressPopupProvider
{
	/// <summary>
	/// The guild's wars won and lost when last shown: the guild is shown again after a war ends.
	/// </summary>
	private int shownWars;

	public bool IgnorePriority()
	{
		return false;
	}

	public int GetPriority()
	{
		return 0;
	}

	public bool CanShowPopup()
	{
		GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
		return guild != null && guild.WarsWon + guild.WarsLost > shownWars;
	}

	public void ResetCriteria()
	{
	}

	public void ShowPopup()
	{
		GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
		shownWars = guild.WarsWon + guild.WarsLost;
		GuildInformationPopup.Show(guild, "Wars won " + guild.WarsWon + ", lost " + guild.WarsLost, guild.Name);
	}
}
public class NewBattlesPopupProvider : FortressPopupProvider
{
	private const string SHOW_NEW_BATTLES_TRANSITION = "ShowNewBattles";

	public bool IgnorePriority()
	{
		return false;
	}

	public int GetPriority()
	{
		return 1;
	}

	/// <summary>
	/// The battles fought against the player since its last session, from its login.
	/// </summary>
	public bool CanShowPopup()
	{
		MultiplayerBattleData[] newBattles = GameManager.Instance.LoginData.newBattles;
		return newBattles != null && newBattles.Length > 0;
	}

	public void ResetCriteria()
	{
		GameManager.Instance.LoginData.newBattles = null;
	}

	public void ShowPopup()
	{
		GUI3DManager.Instance.ExecuteTransition(SHOW_NEW_BATTLES_TRANSITION);
	}
}
public class NewVaultsAvailablePopupProvider : UniqueSessionFortressPopupProvider
{
	public override bool IgnorePriority()
	{
		return false;
	}

	public override int GetPriority()
	{
		return 0;
	}

	protected override bool OnCanShowPopup()
	{
		return false;
	}

	protected override void OnShowPopup()
	{
	}
}

public class FrozenHeroAvailablePopupProvider : UniqueSessionFortressPopupProvider
{
	private const string FROZEN_HERO_NODE_TYPE = "frozenHero";

	public override bool IgnorePriority()
	{
		return false;
	}

	public override int GetPriority()
	{
		return 0;
	}

	protected override bool OnCanShowPopup()
	{
		return FrozenNode() != null;
	}

	protected override void OnShowPopup()
	{
		FrozenHeroScreen.ShowScreen(FrozenNode());
	}

	/// <summary>
	/// The first frozen hero node whose battle the player has won and whose hero is not released yet.
	/// </summary>
	private static MapNodeEntry FrozenNode()
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		foreach (MapNodeEntry node in MapNodeMasterList.Instance.GetEntries())
		{
			FrozenHeroNodeData progress = player.FrozenHeroProgress.GetNode(node.Id);
			if (node.MapNodeType == FROZEN_HERO_NODE_TYPE && player.SinglePlayerProgress.GetWonCount(node.SinglePlayerRequirement) > 0
				&& (progress == null || progress.EndTime != FrozenHeroProgressData.FINISHED))
			{
				return node;
			}
		}
		return null;
	}

	/// <summary>
	/// Close callback for the frozen hero popup, in the GUI3DPopupManager.OnCloseCallback shape.
	/// </summary>
	private void OnFrozenPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult positive)
	{
	}
}

public class PopupPriorityQueue
{
	/// <summary>
	/// All registered providers; queue holds only the ones picked in an evaluation.
	/// </summary>
	private List<FortressPopupProvider> providers;
	private List<FortressPopupProvider> queue;
	/// <summary>
	/// Time stamp used by TryEvaluate, as opposed to ForceEvaluate, to decide whether an evaluation
	/// is due.
	/// </summary>
	private float evaluationTime;
	/// <summary>
	/// Number of popups already shown, kept separate from the queue length.
	/// </summary>
	private int currentPopupCount;

	public PopupPriorityQueue()
	{
		providers = new List<FortressPopupProvider>();
		queue = new List<FortressPopupProvider>();
	}

	public void Add(FortressPopupProvider provider)
	{
		providers.Add(provider);
	}

	/// <summary>
	/// Evaluates once GameConstants.PriorityPopupQueueTime has passed since the last evaluation and no popup is open.
	/// </summary>
	public void TryEvaluate()
	{
		if (Time.time >= evaluationTime && !GUI3DPopupManager.Instance.IsPopupOpen)
		{
			Evaluate();
		}
	}

	public void ForceEvaluate()
	{
		Evaluate();
	}

	public void ResetTimer()
	{
		evaluationTime = Time.time + GameConstants.PriorityPopupQueueTime;
	}

	/// <summary>
	/// The providers that can show, those that ignore priority first and the others from the highest
	/// priority, show their popups up to GameConstants.PriorityPopupQueueSize.
	/// </summary>
	private void Evaluate()
	{
		evaluationTime = Time.time + GameConstants.PriorityPopupQueueTime;
		queue = providers.FindAll(provider => provider.CanShowPopup() && provider.IgnorePriority());
		List<FortressPopupProvider> byPriority = providers.FindAll(provider => provider.CanShowPopup() && !provider.IgnorePriority());
		byPriority.Sort((a, b) => b.GetPriority().CompareTo(a.GetPriority()));
		queue.AddRange(byPriority);
		for (currentPopupCount = 0; currentPopupCount < queue.Count && currentPopupCount < GameConstants.PriorityPopupQueueSize; currentPopupCount++)
		{
			queue[currentPopupCount].ShowPopup();
		}
	}
}
