using System;
using System.Collections.Generic;
using UnityEngine;

public class GUI3DObject : MonoBehaviour, IGUI3DObject
{
	private bool visible = true;

	/// <summary>
	/// Handlers by event type; made on the first subscription, so clones of a prefab never share it.
	/// </summary>
	private Dictionary<Type, Delegate> listeners;

	protected virtual void Awake()
	{
	}

	public virtual void OnEnable()
	{
	}

	/// <summary>
	/// Subscribes a handler, e.g. AddEventListener&lt;GUI3DOnReleaseEvent&gt;(OnPlayClick), to the events of type T
	/// that this object raises.
	/// </summary>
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

	protected void DispatchEvent<T>(T evt) where T : GUI3DEvent
	{
		Delegate listener;
		if (listeners != null && listeners.TryGetValue(typeof(T), out listener) && listener != null)
		{
			((Action<T>)listener)(evt);
		}
	}

	public virtual void RefreshMaterial(string group, string skinName)
	{
	}

	public virtual GUI3DPanel GetPanel()
	{
		return null;
	}

	public virtual void SetPanel(GUI3DPanel panel)
	{
	}

	public virtual void CleanTextures()
	{
	}

	public virtual void ShowTextures()
	{
	}

	public virtual bool IsVisible()
	{
		return visible;
	}

	public virtual void SetVisible(bool visible)
	{
		this.visible = visible;
	}
}
