/*
 * Singleton that owns the GUI screens. At start it loads GUI and popup prefabs from Resources
 * folders, instantiates every GUI prefab hidden, sets up the transition manager, and then runs the
 * init callbacks queued in the meantime. Each frame it raycasts the pointer through the GUI camera
 * to drive roll-over, press, drag and release on GUI3DInteractiveObject components, and it maps
 * Escape to a back button. Transition requests are forwarded to GUI3DTransitionManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUI3DManager : MonoBehaviorSingleton<GUI3DManager>
{
	public GUI3DCamera MainCamera;
	/// <summary>
	/// These Resources paths are read in Initialize, so they must be set before it runs; a
	/// directory left null is skipped by LoadPrefabs.
	/// </summary>
	public static string GUIPrefabsDir = null;
	public static string GUICommonPrefabsDir = null;	
	public static string PopupsPrefabsDir = null;	

	public float InitialDepth = 1000;
	public int ReferenceScreenWidth = 640;
	public int ReferenceScreenHeight = 480;

	public float CurrentDepth
	{
		get
		{
			return currentDepth;
		}
		set 
		{
			currentDepth = value;
		}
	}

	/// <summary>
	/// Every GUI made from the GUI prefabs, by prefab name, shown or not.
	/// </summary>
	public Dictionary<string, GUI3D> ActiveGuis
	{
		get
		{
			return activeGuis;
		}
	}

	public GUI3DTransitionManager TransitionManager
	{
		get
		{
			return transitionManager;
		}
	}

	/// <summary>
	/// Keyed by prefab asset name; a later load with the same name replaces the earlier entry.
	/// </summary>
	private Dictionary<string, GameObject> guiPrefabs;
	private Dictionary<string, GameObject> popupsPrefabs;

	private Dictionary<string, GUI3D> activeGuis;

	private GUI3DTransitionManager transitionManager;

	#region InitCallbacks

	public delegate void InitCallback();

	/// <summary>
	/// True only inside Initialize, from before the GUIs are created until after
	/// transitionManager.Init; while it is set, AddInitCallback queues callbacks instead of calling
	/// them.
	/// </summary>
	private bool delayInitCallbacks = false;

	private List<InitCallback> initCallbacks;

	#endregion InitCallbacks

	private float currentDepth;

	private int lastScreenWidth = 0;
	private int lastScreenHeight = 0;

	private GUI3DInteractiveObject pressedObject;
	private GUI3DInteractiveObject rolledOverObject;
	private Vector3 lastMousePosition;

	/// <summary>
	/// The GUIs are made first; callbacks added meanwhile (from their Awake) run once all exist.
	/// </summary>
	protected override void Initialize()
	{
		gameObject.AddComponent<GUI3DTime>();
		currentDepth = InitialDepth;
		initCallbacks = new List<InitCallback>();
		// Set before PrecreateGUIs so that callbacks registered while the GUIs are instantiated
		// wait until the transition manager is ready.
		delayInitCallbacks = true;
		FillPrefabsDictionary();
		PrecreateGUIs();
		// Needs a GUI3DTransitionManager on the same GameObject; without one, GetComponent returns
		// null and Init throws.
		transitionManager = GetComponent<GUI3DTransitionManager>();
		transitionManager.Init();
		delayInitCallbacks = false;
		InvokeInitCallbacks();
	}

	protected override void Destroy()
	{
		foreach (GUI3D gui in activeGuis.Values)
		{
			Object.Destroy(gui.gameObject);
		}
		activeGuis.Clear();
	}

	/// <summary>
	/// After Initialize has finished, the callback runs at once, on the caller's stack.
	/// </summary>
	public void AddInitCallback(InitCallback callback)
	{
		if (delayInitCallbacks)
		{
			initCallbacks.Add(callback);
		}
		else
		{
			callback();
		}
	}

	private void InvokeInitCallbacks()
	{
		foreach (InitCallback callback in initCallbacks)
		{
			callback();
		}
		// Cleared after running, so each queued callback runs only once.
		initCallbacks.Clear();
	}

	public void DeactivateGUI(string guiName)
	{
		// An unknown name throws KeyNotFoundException, as does GetPopupPrefab below.
		activeGuis[guiName].gameObject.SetActive(false);
	}

	public GameObject GetPopupPrefab(string popupName)
	{
		return popupsPrefabs[popupName];
	}

	#region GUI Managment
	private void PrecreateGUIs()
	{
		activeGuis = new Dictionary<string, GUI3D>();
		foreach (KeyValuePair<string, GameObject> prefab in guiPrefabs)
		{
			// Instantiate, rename to the prefab key (dropping Unity's "(Clone)" suffix),
			// deactivate, then store the GUI3D component under that key.
			GameObject go = Instantiate(prefab.Value);
			go.name = prefab.Key;
			go.SetActive(false);
			activeGuis[prefab.Key] = go.GetComponent<GUI3D>();
		}
	}

	public void HideOthers(string guiName)
	{
		HideOthers(activeGuis[guiName]);
	}

	/// <summary>
	/// Hides every GUI except the given one; the given one is not made visible here.
	/// </summary>
	public void HideOthers(GUI3D gui)
	{
		foreach (GUI3D other in activeGuis.Values)
		{
			if (other != gui)
			{
				other.SetVisible(false);
			}
		}
	}

	public void ExecuteTransition(string transition)
	{
		transitionManager.ExecuteTransition(transition);
	}

	/// <summary>
	/// Queues or runs the transition with no end callback.
	/// </summary>
	public void ExecuteTransition(string transition, bool enqueue)
	{
		transitionManager.ExecuteTransition(transition, null, enqueue);
	}
	
	public void ExecuteTransition(string transition, GUI3DTransitionManager.OnTransitionExecEnd callback, bool enqueue = false, params object[] objs)
	{
		transitionManager.ExecuteTransition(transition, callback, enqueue, objs);
	}
		
	#endregion

	#region Auxiliar Utils

	private void FillPrefabsDictionary()
	{
		guiPrefabs = new Dictionary<string, GameObject>();
		popupsPrefabs = new Dictionary<string, GameObject>();
		// The common folder loads first, so a prefab with the same name in GUIPrefabsDir replaces
		// the common one.
		LoadPrefabs(guiPrefabs, GUICommonPrefabsDir);
		LoadPrefabs(guiPrefabs, GUIPrefabsDir);
		LoadPrefabs(popupsPrefabs, PopupsPrefabsDir);
	}

	private static void LoadPrefabs(Dictionary<string, GameObject> prefabs, string dir)
	{
		if (dir == null)
		{
			return;
		}
		// LoadAll returns every asset in the folder; anything that is not a GameObject is skipped.
		foreach (Object asset in Resources.LoadAll(dir))
		{
			GameObject prefab = asset as GameObject;
			if (prefab != null)
			{
				prefabs[prefab.name] = prefab;
			}
		}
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

	/// <summary>
	/// Casts the pointer through the GUI camera: the enabled object hit gets rolled over, pressed, dragged
	/// and released; Escape releases the back button of the top popup or of the shown GUIs.
	/// </summary>
	void Update()
	{
		GUI3DInteractiveObject hitObject = null;
		RaycastHit hit;
		// Only the nearest collider is hit. An object whose events are disabled counts as no hit
		// but still stops the ray, so nothing behind it gets pointer input.
		if (Physics.Raycast(MainCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit))
		{
			hitObject = hit.collider.GetComponent<GUI3DInteractiveObject>();
			if (hitObject != null && !hitObject.CheckEventsEnabled())
			{
				hitObject = null;
			}
		}
		// On a change, the old object gets OnMouseOut before the new one gets OnMouseIn.
		if (hitObject != rolledOverObject)
		{
			if (rolledOverObject != null)
			{
				rolledOverObject.OnMouseOut();
			}
			if (hitObject != null)
			{
				hitObject.OnMouseIn();
			}
			rolledOverObject = hitObject;
		}
		// A press needs an enabled object under the pointer on the frame the button goes down;
		// OnDown runs before OnPress, which gets the world hit point.
		if (Input.GetMouseButtonDown(0) && hitObject != null)
		{
			pressedObject = hitObject;
			pressedObject.OnDown();
			pressedObject.OnPress(hit.point);
		}
		else if (Input.GetMouseButton(0) && pressedObject != null && pressedObject.IsDraggeable())
		{
			pressedObject.OnDrag(Input.mousePosition - lastMousePosition);
		}
		// Releasing over the pressed object calls OnRelease and then OnClick; releasing over
		// anything else, or over nothing, calls OnReleaseOutside. Either way the press ends.
		if (Input.GetMouseButtonUp(0) && pressedObject != null)
		{
			if (hitObject == pressedObject)
			{
				pressedObject.OnRelease();
				pressedObject.OnClick();
			}
			else
			{
				pressedObject.OnReleaseOutside();
			}
			pressedObject = null;
		}
		// Updated every frame, pressed or not, so each drag delta is measured from the previous
		// frame.
		lastMousePosition = Input.mousePosition;
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			GUI3DButton backButton = FindBackButton();
			if (backButton != null)
			{
				backButton.OnRelease();
			}
		}
	}

	/// <summary>
	/// With a popup open, only that popup's buttons count; otherwise every GUI is searched.
	/// GetComponentsInChildren skips inactive objects, so deactivated GUIs contribute nothing. The
	/// first enabled back button found wins, and the order across GUIs follows dictionary
	/// enumeration.
	/// </summary>
	private GUI3DButton FindBackButton()
	{
		List<GUI3DButton> buttons = new List<GUI3DButton>();
		GUI3DPopup popup = GUI3DPopupManager.Instance.CurrentPopup;
		if (popup != null)
		{
			buttons.AddRange(popup.GetComponentsInChildren<GUI3DButton>());
		}
		else
		{
			foreach (GUI3D gui in activeGuis.Values)
			{
				buttons.AddRange(gui.GetComponentsInChildren<GUI3DButton>());
			}
		}
		foreach (GUI3DButton button in buttons)
		{
			if (button.IsBackButton && button.CheckEventsEnabled())
			{
				return button;
			}
		}
		return null;
	}
}
