using UnityEngine;

/// <summary>
/// Base feedback. Update is public and non-virtual with one virtual step per State, so subclasses
/// change per-state behaviour rather than Update itself.
/// </summary>
public class GameFeedback : MonoBehaviour
{
	/// <summary>
	/// Hidden is the zero value, so currentState starts Hidden.
	/// </summary>
	public enum State
	{
		Hidden,
		Starting,
		Idle,
		Ending
	}

	/// <summary>
	/// None is the zero value, so feedbackType starts None.
	/// </summary>
	public enum FeedbackType
	{
		None,
		Positive,
		Negative
	}

	public AnimationCurve feedbackResponse;

	protected Transform trans;

	protected Transform sourceTransform;

	protected Transform targetTransform;

	protected CounterTimer timer;

	protected State currentState;

	protected FeedbackType feedbackType;

	protected float feedbackScale;

	protected bool aerial;

	protected float value;

	protected bool blinking;

	public virtual void Awake()
	{
	}

	/// <summary>
	/// The parameter hides the blinking field, so the field must be reached through this.blinking.
	/// </summary>
	public void SetBlinking(bool blinking)
	{
	}

	/// <summary>
	/// The parameter hides the value field, so the field must be reached through this.value.
	/// </summary>
	public void SetValue(float value)
	{
	}

	protected virtual void Initialize()
	{
	}

	/// <summary>
	/// sourceTransform, targetTransform, feedbackScale, feedbackType and aerial all hide the fields
	/// of the same names.
	/// </summary>
	public void Select(Transform sourceTransform, Transform targetTransform, float animationLength, float feedbackScale, FeedbackType feedbackType, bool aerial)
	{
	}

	protected virtual void OnSelect()
	{
	}

	public void Unselect(float animationLength)
	{
	}

	protected virtual void OnUnselect()
	{
	}

	public void Update()
	{
	}

	protected virtual void UpdateHidden()
	{
	}

	protected virtual void UpdateStarting()
	{
	}

	protected virtual void UpdateIdle()
	{
	}

	protected virtual void UpdateEnding()
	{
	}
}
