/*
 * Base class for GUI3D objects that take pointer input. Every input hook is an empty virtual
 * method for subclasses to fill in. CheckEventsEnabled lets input through only when IsEnabled and
 * IsVisible both return true.
 */
using UnityEngine;

public class GUI3DInteractiveObject : GUI3DObject, IGUI3DInteractiveObject
{
	/// <summary>
	/// Starts true. Being protected, subclasses can change it, and IsEnabled reports it unless
	/// overridden.
	/// </summary>
	protected bool isEnabled = true;

	/// <summary>
	/// Only an enabled object that is visible gets input.
	/// </summary>
	public virtual bool CheckEventsEnabled()
	{
		return IsEnabled() && IsVisible();
	}

	public virtual bool IsDraggeable()
	{
		return false;
	}

	public virtual void OnMouseIn()
	{
	}

	public virtual void OnMouseOut()
	{
	}

	public virtual void OnDown()
	{
	}

	public virtual void OnClick()
	{
	}

	public virtual void OnCancelDrag()
	{
	}

	public virtual void OnRelease()
	{
	}

	public virtual void OnReleaseOutside()
	{
	}

	public virtual void OnPress(Vector3 position)
	{
	}

	public virtual void OnDrag(Vector3 relativePosition)
	{
	}

	public virtual void OnSelected()
	{
	}

	public virtual void OnUnselected()
	{
	}

	public virtual bool IsRolledOver()
	{
		return false;
	}

	public virtual bool IsEnabled()
	{
		return isEnabled;
	}
}
