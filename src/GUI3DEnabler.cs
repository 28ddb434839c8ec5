/*
 * Holds, per platform name, an enable status for a GUI object, a default status, and references to
 * a GUI3DObject and a GUI3DText.
 */
using UnityEngine;

public class GUI3DEnabler : MonoBehaviour 
{
	[System.Serializable]
	public class State
	{
		public string PlatformName = "";
		/// <summary>
		/// Each entry starts as enabled unless set otherwise.
		/// </summary>
		public bool EnableStatus = true;
	}

	[HideInInspector]
	public State[] EnableState;
	
	public bool DefaultStatus;
	
	private GUI3DObject guiObject;
	private GUI3DText text;
	
	void Awake () 
	{		
		
	}
	
	void OnEnable()
	{			
		
	}				
}
