/*
 * A GUI3DObject that implements IGUI3DPanel, with empty virtual release and mouse-out hooks.
 */
using UnityEngine;

public class GUI3DPanel : GUI3DObject, IGUI3DPanel
{
	public virtual void OnMouseRelease()
	{
	}

	public virtual void OnMouseReleaseOutside()
	{
	}

	public virtual void OnMouseOut()
	{
	}
}
