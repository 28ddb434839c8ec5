using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class GUI3DTransition : MonoBehaviour
{
	/// <summary>
	/// When set, the GUI manager does not run this transition when it shows the GUI.
	/// </summary>
	public bool IgnoringThisTransition;

	/// <summary>
	/// True while playing in (showing), false while playing out.
	/// </summary>
	protected bool intro = true;

	/// <summary>
	/// From 0 at the start to 1 at the end, for the kinds that Advance.
	/// </summary>
	protected float progress;

	private float speed;
	private bool running;
	private Dictionary<Type, Delegate> listeners;

	protected virtual void Awake()
	{
	}

	protected virtual void OnEnable()
	{
	}

	public void StartTransition(bool intro = true)
	{
		this.intro = intro;
		progress = 0;
		speed = 0;
		running = true;
		OnResetTransition();
		OnStartTransition();
		DispatchEvent(new GUI3DOnTransitionStartEvent(this));
	}

	private void Update()
	{
		if (running)
		{
			OnUpdate();
		}
	}

	protected void EndTransition()
	{
		running = false;
		OnStopTransition();
		DispatchEvent(new GUI3DOnTransitionEndEvent(this));
	}

	/// <summary>
	/// Accelerates by maxAcceleration up to maxSpeed (progress per second, GUI3DTime) and says whether the
	/// end is reached.
	/// </summary>
	protected bool Advance(float maxSpeed, float maxAcceleration)
	{
		speed = Mathf.Min(speed + maxAcceleration * GUI3DTime.DeltaTime, maxSpeed);
		progress = Mathf.Min(progress + speed * GUI3DTime.DeltaTime, 1);
		return progress >= 1;
	}

	public void AddEventListener<T>(Action<T> listener) where T : GUI3DEvent
	{
		if (listeners == null)
		{
			listeners = new Dictionary<Type, Delegate>();
		}
		Delegate current;
		listeners.TryGetValue(typeof(T), out current);
		listeners[typeof(T)] = Delegate.Combine(current, listener);
	}

	public void RemoveEventListener<T>(Action<T> listener) where T : GUI3DEvent
	{
		Delegate current;
		if (listeners != null && listeners.TryGetValue(typeof(T), out current))
		{
			listeners[typeof(T)] = Delegate.Remove(current, listener);
		}
	}

	private void DispatchEvent<T>(T evt) where T : GUI3DEvent
	{
		Delegate listener;
		if (listeners != null && listeners.TryGetValue(typeof(T), out listener) && listener != null)
		{
			((Action<T>)listener)(evt);
		}
	}

	protected virtual void OnResetTransition()
	{
	}

	protected virtual void OnStartTransition()
	{
	}

	protected virtual void OnStopTransition()
	{
	}

	protected virtual void OnUpdate()
	{
	}
}
