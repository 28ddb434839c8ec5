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
		return false;
	}

	public void ShowPopup()
	{
	}

	/// <summary>
	/// Public so the queue can reset a provider's show condition.
	/// </summary>
	public void ResetCriteria()
	{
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

	protected override bool OnCanShowPopup()
	{
		return false;
	}

	protected override void OnShowPopup()
	{
	}
}
/// <summary>
/// Derives from FortressPopupProvider directly, so it gets none of the once-per-session handling.
/// </summary>
public class NewGuildWarStartedPopupProvider : FortressPopupProvider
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

	public void ShowPopup()
	{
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
public class NewBattlesPopupProvider : FortressPopupProvider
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
	}

	public void Add(FortressPopupProvider provider)
	{
	}

	public void TryEvaluate()
	{
	}

	public void ForceEvaluate()
	{
	}

	private void Evaluate()
	{
	}
}
