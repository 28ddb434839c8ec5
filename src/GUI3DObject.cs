using UnityEngine;

public class GUI3DObject : MonoBehaviour, IGUI3DObject
{
	protected virtual void Awake()
	{
	}

	public virtual void OnEnable()
	{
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
		return false;
	}

	public virtual void SetVisible(bool visible)
	{
	}
}
