using System.Collections.Generic;
using UnityEngine;

public class GUI3DManager : MonoBehaviorSingleton<GUI3DManager>
{
	public GUI3DCamera MainCamera;
	public static string GUIPrefabsDir = null;
	public static string GUICommonPrefabsDir = null;	
	public static string PopupsPrefabsDir = null;	

	public float InitialDepth = 1000;
	/// <summary>
	/// The reference size is 640 by 480, a 4:3 aspect ratio of about 1.333.
	/// </summary>
	public int ReferenceScreenWidth = 640;
	public int ReferenceScreenHeight = 480;

	public float CurrentDepth
	{
		set 
		{
		}
	}

	/// <summary>
	/// These are keyed by name with the default comparer, so lookups are case-sensitive.
	/// </summary>
	private Dictionary<string, GameObject> guiPrefabs;
	private Dictionary<string, GameObject> popupsPrefabs;

	private Dictionary<string, GUI3D> activeGuis;

	private GUI3DTransitionManager transitionManager;

	#region InitCallbacks

	public delegate void InitCallback();

	private bool delayInitCallbacks = false;

	private List<InitCallback> initCallbacks;

	#endregion InitCallbacks

	private float currentDepth;

	/// <summary>
	/// Both start at 0, a size no screen reports, so the first check against the real size sees a
	/// change.
	/// </summary>
	private int lastScreenWidth = 0;
	private int lastScreenHeight = 0;

	protected override void Initialize()
	{

	}

	protected override void Destroy()
	{
		
	}

	public void AddInitCallback(InitCallback callback)
	{

	}

	private void InvokeInitCallbacks()
	{

	}

	public void DeactivateGUI(string guiName)
	{

	}

	#region GUI Managment
	private void PrecreateGUIs()
	{

	}

	public void HideOthers(string guiName)
	{

	}

	public void HideOthers(GUI3D gui)
	{

	}

	public void ExecuteTransition(string transition)
	{

	}

	/// <summary>
	/// A call with a string and a bool binds here, not to the callback overload.
	/// </summary>
	public void ExecuteTransition(string transition, bool enqueue)
	{
		
	}
	
	/// <summary>
	/// objs is params and comes after the optional enqueue, so callers passing objs must also pass
	/// enqueue.
	/// </summary>
	public void ExecuteTransition(string transition, GUI3DTransitionManager.OnTransitionExecEnd callback, bool enqueue = false, params object[] objs)
	{

	}
		
	#endregion

	#region Auxiliar Utils

	private void FillPrefabsDictionary()
	{

	}

	public void SavePrefabListFile()
	{

	}

	#endregion Utils

	#region AdjustResolution
	private void AdjustScaleAndPos()
	{
			
	}

	private void UpdateCurrentResolutionValues()
	{
					
	}

	#endregion

	void Update()
	{
			
	}
}
