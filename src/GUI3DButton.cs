/*
 * A pressable GUI element that raises roll-over, roll-out, press and release events through
 * DispatchEvent. On release it can close popups and then start a named transition through
 * GUI3DManager, passing the end of that transition on to an optional OnTransitionExecEnd callback.
 * OnMouseIn and OnMouseOut keep rolledOver in step with the pointer.
 */
using System;
using UnityEngine;

public class GUI3DButton : GUI3DInteractiveObject
{
	[HideInInspector]
	public string StartSegRollOverTexture = "";
	[HideInInspector]
	public string RollOverTexture = "";
	[HideInInspector]
	public string EndSegRollOverTexture = "";

	[HideInInspector]
	public string StartSegPressedTexture = "";
	[HideInInspector]
	public string PressedTexture = "";
	[HideInInspector]
	public string EndSegPressedTexture = "";

	[HideInInspector]
	public string StartSegDisabledTexture = "";
	[HideInInspector]
	public string DisabledTexture = "";
	[HideInInspector]
	public string EndSegDisabledTexture = "";

	[HideInInspector]
	public float RollOverScale = 1.1f;
	[HideInInspector]
	public float PressScale = 0.9f;

	[HideInInspector]
	public bool CancelActions = false;

	[HideInInspector]
	public bool CloseAllPopupsAndExecute = false;

	[HideInInspector]
	public bool ClosePopup = false;

	/// <summary>
	/// Invoked, if set, when a transition started by this button ends; the boolean result handed to
	/// OnTransitionExecEnds is not passed on.
	/// </summary>
	public Action OnTransitionExecEnd;

	/// <summary>
	/// GUI3DManager's Escape handling looks for an enabled button with this flag and calls its
	/// OnRelease.
	/// </summary>
	[HideInInspector]
	public bool IsBackButton = false;

	[HideInInspector]
	public bool ShowBackButton = false;

	/// <summary>
	/// An empty string means no transition; any other value is the name given to
	/// GUI3DManager.ExecuteTransition.
	/// </summary>
	[HideInInspector]
	public string ExcuteTransition = "";

	protected bool rolledOver = false;

	protected override void Awake() 
	{
	}

	public override void RefreshMaterial(string group, string skinName)
	{		

	}

	public virtual void RefreshUVs()
	{
		
	}
		
	public void SetEnable(bool enable)
	{				
		isEnabled = enable;
	}

	public override void OnMouseIn()
	{		
		rolledOver = true;
		DispatchEvent(new GUI3DOnRollOverEvent(this));
	}

	public override void OnMouseOut()
	{		
		rolledOver = false;
		DispatchEvent(new GUI3DOnRollOutEvent(this));
	}

	public override void OnClick()
	{		
		
	}

	public override void OnPress(Vector3 position)
	{		
		DispatchEvent(new GUI3DOnPressEvent(this));
	}

	/// <summary>
	/// Gives the tutorial its ButtonClick with the object's name; unless the tutorial overrides it, raises
	/// the release event, then closes the popup (the transition follows once it is closed), or closes every
	/// popup, and runs ExcuteTransition.
	/// </summary>
	public override void OnRelease()
	{		
		if (TutorialManager.Raise(TutorialEventType.ButtonClick, gameObject.name).overrideDefaultAction)
		{
			return;
		}
		DispatchEvent(new GUI3DOnReleaseEvent(this));
		// Returning here keeps the transition out of this method: OnClosePopup starts it only
		// after the popup has closed, so it runs once and in that order.
		if (ClosePopup)
		{
			GUI3DPopupManager.Instance.CloseCurrentPopup(GUI3DPopupManager.PopupResult.Negative, OnClosePopup);
			return;
		}
		// Only reached when ClosePopup is false; no callback is passed here, so the transition
		// below is requested as soon as CloseAllPopups returns.
		if (CloseAllPopupsAndExecute)
		{
			GUI3DPopupManager.Instance.CloseAllPopups();
		}
		if (ExcuteTransition != "")
		{
			GUI3DManager.Instance.ExecuteTransition(ExcuteTransition, OnTransitionExecEnds);
		}
	}

	public override void OnReleaseOutside()
	{		
		
	}

	/// <summary>
	/// Ignores both the popup and the result, so the transition starts whatever result the close
	/// reports.
	/// </summary>
	private void OnClosePopup(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
		if (ExcuteTransition != "")
		{
			GUI3DManager.Instance.ExecuteTransition(ExcuteTransition, OnTransitionExecEnds);
		}
	}

	private void OnTransitionExecEnds(bool res)
	{
		if (OnTransitionExecEnd != null)
		{
			OnTransitionExecEnd();
		}
	}

	public override void OnDrag(Vector3 relativePosition)
	{
		
	}
}
