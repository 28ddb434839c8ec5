/*
 * Shows its game object only when the current quality is at least the configured one, checking on
 * Awake and again on each GUI3DInit.
 */
using UnityEngine;

public class EnableGameObjectByQuality : MonoBehaviour, IGUI3DInit
{
	public Quality quality;

	public void Awake()
	{
		Check();
	}

	protected void Check()
	{
		gameObject.SetActive(QualityManager.CurrentQuality >= quality);
	}

	public void GUI3DInit()
	{
		Check();
	}

	public void GUI3DDestroy()
	{
	}
}
