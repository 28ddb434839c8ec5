/*
 * Base for the in-game markers. Select stores source, target, scale and type and starts a Starting
 * phase of the given length; Unselect starts an Ending phase. Update counts the shared timer down,
 * moving Starting to Idle and Ending to Hidden when it reaches zero. Subclasses draw themselves in
 * OnSelect and the per-state hooks. Awake must run before Select or Unselect, since it creates the
 * timer.
 */
using UnityEngine;

public class GameFeedback : MonoBehaviour
{
	public enum State
	{
		Hidden,
		Starting,
		Idle,
		Ending
	}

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

	/// <summary>
	/// Starts as Hidden, the enum's first value, so IsHidden is true before any Select.
	/// </summary>
	protected State currentState;

	protected FeedbackType feedbackType;

	protected float feedbackScale;

	protected bool aerial;

	protected float value;

	protected bool blinking;

	public bool IsHidden
	{
		get { return currentState == State.Hidden; }
	}

	public virtual void Awake()
	{
		trans = transform;
		// Created at zero, so the timer has no effect until Select or Unselect gives it a length.
		timer = new CounterTimer(0);
		Initialize();
	}

	public void SetBlinking(bool blinking)
	{
		this.blinking = blinking;
	}

	public void SetValue(float value)
	{
		this.value = value;
	}

	protected virtual void Initialize()
	{
	}

	public void Select(Transform sourceTransform, Transform targetTransform, float animationLength, float feedbackScale, FeedbackType feedbackType, bool aerial)
	{
		this.sourceTransform = sourceTransform;
		this.targetTransform = targetTransform;
		this.feedbackScale = feedbackScale;
		this.feedbackType = feedbackType;
		this.aerial = aerial;
		// Both phases reuse the one timer, so a Select during Ending restarts at Starting with the
		// new length.
		timer.time = animationLength;
		currentState = State.Starting;
		OnSelect();
	}

	protected virtual void OnSelect()
	{
	}

	public void Unselect(float animationLength)
	{
		timer.time = animationLength;
		currentState = State.Ending;
		OnUnselect();
	}

	protected virtual void OnUnselect()
	{
	}

	public void Update()
	{
		// Starting and Ending last the animation length given to Select and Unselect.
		timer.time = Mathf.Max(timer.time - Time.deltaTime, 0);
		switch (currentState)
		{
			case State.Hidden:
				UpdateHidden();
				break;
			case State.Starting:
				UpdateStarting();
				// The state changes only after the hook has run, so the last Starting frame still
				// calls UpdateStarting. A length of 0 gives one Starting frame and then Idle on
				// the next.
				currentState = (timer.time > 0) ? State.Starting : State.Idle;
				break;
			case State.Idle:
				UpdateIdle();
				break;
			case State.Ending:
				UpdateEnding();
				// The same rule applies here: the frame that reaches zero still calls UpdateEnding
				// before the state becomes Hidden.
				currentState = (timer.time > 0) ? State.Ending : State.Hidden;
				break;
		}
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
