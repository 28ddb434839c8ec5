/*
 * A BoostGUI button that hooks its GUI3DButton to the base click handler and can show or hide a
 * "new" marker.
 */
using UnityEngine;


public class SelectBoostButton : BoostGUI
{
	public GUI3DObject background;

	public GameObject newContainer;
	
	public void Awake()
	{
		GetComponent<GUI3DButton>().AddEventListener<GUI3DOnReleaseEvent>(OnClick);
	}

	public void ShowNew()
	{
		newContainer.SetActive(true);
	}

	public void HideNew()
	{
		newContainer.SetActive(false);
	}
}
