using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUI3DTransitionManager : MonoBehaviour
{
	// The name of the initial state
	public string InitialState;
	// A list of transitions in XML format for the state machine
	public string LoadTransitions;
	
	private Stack<List<GUIStates>> lastStates;
	// The name of the guis that are active in the last saved state
	private Stack<string> lastStatesNames;
	// Depth saved to preserve stack order since on restore all transitions are trigerred from an input event
	private Stack<float> lastStatesDepth;
	
	private GUI3DStateMachineIO parser;
	public delegate void OnTransitionExecEnd(bool res);
	private OnTransitionExecEnd callback;
	
	// Event triggered when a new state is reached at the end of a transition
	public event Action<string> OnChangeState;
	// Called when the transition starts
	public event Action<string> OnStartTransition;
	
	// Finite state machine
	// A vector that for each state stores an array of transitions
	private Dictionary<string, Dictionary<string,Transition>> fsm;
	// GUIs that are inactive and mustn't be activated/visible/enabled during a given state
	private Dictionary<string, List<string>> activeGuisOnState;
	// GUIs that are active in an State but never are disabled and must appear active on new states
	// Eg. The buttons that a player can do with an utility button
	private List<string> activeExtraGuis;
	private string currentState;
	private string lastState;
	private int transCount;
		
	private Transition currentTransition;
	private List<GUI3DTransition> transitions;
	private bool executingTransition;
	private Queue<QueuedTransition> queuedTransitions;	
		
	public string CurrentState
	{
		get { return currentState; }
	}
	
	public void Init()
	{
		lastStates = new Stack<List<GUIStates>>();
		lastStatesNames = new Stack<string>();
		lastStatesDepth = new Stack<float>();
		fsm = new Dictionary<string, Dictionary<string, Transition>>();
		activeGuisOnState = new Dictionary<string, List<string>>();
		activeExtraGuis = new List<string>();
		transitions = new List<GUI3DTransition>();
		queuedTransitions = new Queue<QueuedTransition>();
		Load();
		SetCurrentState(InitialState);
	}
	
	public void SetCurrentState(string state)
	{		
		lastState = currentState;
		currentState = state;
		UpdateExtraGuis(lastState, state);
		if (OnChangeState != null)
		{
			OnChangeState(state);
		}
	}

	/// <summary>
	/// Deactivates the extra GUIs that the new state does not list, but the one a transition switched to,
	/// and shows those it does.
	/// </summary>
	private void UpdateExtraGuis(string lastState, string newState)
	{	
		List<string> guis;
		if (!activeGuisOnState.TryGetValue(newState, out guis))
		{
			guis = new List<string>();
		}
		GUI3DManager manager = GUI3DManager.Instance;
		foreach (string gui in activeExtraGuis)
		{
			if (!guis.Contains(gui) && (currentTransition == null || gui != currentTransition.SwitchToGUI))
			{
				manager.DeactivateGUI(gui);
			}
		}
		foreach (string gui in guis)
		{
			GUI3D g = manager.ActiveGuis[gui];
			if (!g.gameObject.activeSelf || !g.IsVisible())
			{
				g.Show(manager.CurrentDepth);
			}
		}
		activeExtraGuis = new List<string>(guis);
	}
	
	public void AddActiveGUIOnState(string state, params string[] guis)
	{
		if (!activeGuisOnState.ContainsKey(state))
		{
			activeGuisOnState[state] = new List<string>();
		}
		activeGuisOnState[state].AddRange(guis);
	}
		
	public void AddTransition(string fromGUI, string toGUI, string transitionName, bool disable, bool hide, bool saveState = false, bool clearStack = false)
	{		
		AddTransition(fromGUI, toGUI, transitionName, disable, hide, saveState, false, "", false, false, false, clearStack, "");
	}
	
	public void AddHideCurrent(string fromGUI, string toState, string transitionName)
	{
		AddTransition(fromGUI, "", transitionName, false, false, false, false, "", false, false, false, false, toState);
	}
	
	public void AddTransitionClearCallStack(string fromGUI, string toGUI, string transitionName, bool disable, bool hide)
	{		
		AddTransition(fromGUI, toGUI, transitionName, disable, hide, false, false, "", false, false, false, true, "");
	}
	
	public void AddRestoreTransition(string fromGUI, string transitionName, bool disable, bool hide)
	{
		AddTransition(fromGUI, "", transitionName, disable, hide, false, true, "", false, false, false, false, "");
	}
	
	public void AddLoadSceneTransition(string fromGUI, string transitionName, bool hideCurrent, string loadScene, bool loaderScreen, bool fadeToBlack, bool fadeOutMusic)
	{
		AddTransition(fromGUI, "", transitionName, false, hideCurrent, false, false, loadScene, loaderScreen, fadeToBlack, fadeOutMusic, false, "");
	}
			
	/// <summary>
	/// A call with exactly seven positional arguments binds to the public overload, where the
	/// seventh bool is clearStack, not restoreState. Pass at least eight arguments, or name one, to
	/// reach this method.
	/// </summary>
	private void AddTransition(string fromGUI, string toGUI, string transitionName, bool disableOthers, bool hideOthers, bool saveState, bool restoreState, string loadScene = "", bool loaderScreen = false, bool fadeToBlack = false, bool fadeOutMusic = false, bool clearCallStack = false, string state = "")
	{
		if (!fsm.ContainsKey(fromGUI))
		{
			fsm[fromGUI] = new Dictionary<string, Transition>();
		}
		fsm[fromGUI][transitionName] = new Transition(transitionName, fromGUI, toGUI, disableOthers, hideOthers, saveState, restoreState, loadScene, loaderScreen, fadeToBlack, fadeOutMusic, clearCallStack, state);
	}
		
	/// <summary>
	/// objs comes after optional parameters, so passing parameter objects positionally also
	/// requires giving callback and enqueue.
	/// While a transition runs, a call is queued if enqueue is set and refused otherwise; so is a name
	/// that the current state has no transition for. The callback gets whether the transition ran.
	/// </summary>
	public void ExecuteTransition(string transition, OnTransitionExecEnd callback = null, bool enqueue = false, params object[] objs)
	{
		Dictionary<string, Transition> stateTransitions;
		Transition t;
		if (executingTransition && enqueue)
		{
			QueuedTransition queued = new QueuedTransition();
			queued.Transition = transition;
			queued.Callback = callback;
			queued.ParamObjects = objs;
			queuedTransitions.Enqueue(queued);
		}
		else if (executingTransition || !fsm.TryGetValue(currentState, out stateTransitions) || !stateTransitions.TryGetValue(transition, out t))
		{
			if (callback != null)
			{
				callback(false);
			}
		}
		else
		{
			this.callback = callback;
			t.ParamObjects = objs;
			doTransition(t);
		}
	}

	private void doTransition(Transition t)
	{
		executingTransition = true;
		currentTransition = t;
		if (OnStartTransition != null)
		{
			OnStartTransition(t.Name);
		}
		if (t.ClearCallStack)
		{
			ClearCallStack();
		}
		if (t.SaveCurrentState)
		{
			SaveCurrentState();
		}
		GUI3DManager manager = GUI3DManager.Instance;
		TransitionType type = t.RestoreLastGUIState ? TransitionType.Restore : t.LoadScene != "" ? TransitionType.LoadScene : t.SwitchToGUI == "" ? TransitionType.HideCurrent : TransitionType.Normal;
		transCount = 0;
		if (type == TransitionType.Restore)
		{
			RestoreLastState(t.ParamObjects);
		}
		else if (type == TransitionType.HideCurrent)
		{
			manager.ActiveGuis[t.FromGUI].SetVisible(false);
		}
		else if (type == TransitionType.LoadScene)
		{
			if (t.HideOthers)
			{
				HideAll();
			}
		}
		else
		{
			GUI3D target = manager.ActiveGuis[t.SwitchToGUI];
			List<string> extraGuis;
			activeGuisOnState.TryGetValue(t.State != "" ? t.State : t.SwitchToGUI, out extraGuis);
			foreach (KeyValuePair<string, GUI3D> gui in manager.ActiveGuis)
			{
				if (gui.Value == target || (extraGuis != null && extraGuis.Contains(gui.Key)))
				{
					continue;
				}
				if (t.DisableOthers)
				{
					manager.DeactivateGUI(gui.Key);
				}
				else if (t.HideOthers)
				{
					gui.Value.SetVisible(false);
				}
			}
			target.Show(manager.CurrentDepth);
			foreach (GUI3DTransition transition in target.GetComponentsInChildren<GUI3DTransition>())
			{
				if (!transition.IgnoringThisTransition)
				{
					transitions.Add(transition);
				}
			}
			transCount = transitions.Count;
			foreach (GUI3DTransition transition in transitions)
			{
				transition.AddEventListener<GUI3DOnTransitionEndEvent>(OnTransitionEnd);
				transition.StartTransition();
			}
		}
		if (transCount == 0)
		{
			EndTransition();
		}
	}

	/// <summary>
	/// Reached when the shown GUI's transitions have all ended: the new state, the callback, then the next
	/// queued transition.
	/// </summary>
	private void EndTransition()
	{
		Transition t = currentTransition;
		transitions.Clear();
		if (!t.RestoreLastGUIState)
		{
			SetCurrentState(t.State != "" ? t.State : t.SwitchToGUI != "" ? t.SwitchToGUI : currentState);
		}
		currentTransition = null;
		executingTransition = false;
		OnTransitionExecEnd ended = callback;
		callback = null;
		if (ended != null)
		{
			ended(true);
		}
		if (!executingTransition && queuedTransitions.Count > 0)
		{
			QueuedTransition next = queuedTransitions.Dequeue();
			ExecuteTransition(next.Transition, next.Callback, false, next.ParamObjects);
		}
	}

	public void HideAll()
	{
		foreach (GUI3D gui in GUI3DManager.Instance.ActiveGuis.Values)
		{
			gui.SetVisible(false);
		}
	}
		
		
	protected enum TransitionType { Normal, Restore, LoadScene, HideCurrent};

	[Serializable]
	public class Transition
	{
		public string Name;
		public string FromGUI;
		public string SwitchToGUI;
		public bool DisableOthers;
		public bool HideOthers;
		public bool SaveCurrentState;
		public bool RestoreLastGUIState;
		public string LoadScene;
		public bool LoaderScreen;
		public bool Fade;
		public bool FadeOutMusic;
		public bool ClearCallStack;
		public string State;
		
		/// <summary>
		/// Unity's serializer skips object fields, so ParamObjects is not saved with the rest of
		/// the transition.
		/// </summary>
		public object[] ParamObjects;
		
		/// <summary>
		/// The private AddTransition defaults loaderScreen, fadeToBlack and fadeOutMusic to false.
		/// This constructor defaults all three to true, so building a Transition directly without
		/// them turns them on.
		/// </summary>
		public Transition(string transitionName, string fromGUI, string toGUI, bool disable, bool hide, bool saveState = false, bool restoreState = false, string loadScene = "", bool loaderScreen = true, bool fadeToBlack = true, bool fadeOutMusic = true, bool clearCallStack = false, string state = "")
		{
			Name = transitionName;
			FromGUI = fromGUI;
			SwitchToGUI = toGUI;
			DisableOthers = disable;
			HideOthers = hide;
			SaveCurrentState = saveState;
			RestoreLastGUIState = restoreState;
			LoadScene = loadScene;
			LoaderScreen = loaderScreen;
			Fade = fadeToBlack;
			FadeOutMusic = fadeOutMusic;
			ClearCallStack = clearCallStack;
			State = state;
		}
	}
	
	/// <summary>
	/// Holds the arguments of an ExecuteTransition call, except enqueue.
	/// </summary>
	private class QueuedTransition
	{
		public string Transition;
		public OnTransitionExecEnd Callback;
		public object[] ParamObjects;
	}
	
	/// <summary>
	/// Transitions come from a GUI3DTransitionList beside this component and from the LoadTransitions file.
	/// </summary>
	private void Load()
	{
		GUI3DTransitionList list = GetComponent<GUI3DTransitionList>();
		if (list != null)
		{
			list.LoadList(this);
		}
		if (!string.IsNullOrEmpty(LoadTransitions))
		{
			LoadStateMachine(LoadTransitions);
		}
	}
	
	private void OnTransitionEnd(GUI3DOnTransitionEndEvent evt)
	{
		((GUI3DTransition)evt.target).RemoveEventListener<GUI3DOnTransitionEndEvent>(OnTransitionEnd);
		transCount--;
		if (transCount == 0)
		{
			EndTransition();
		}
	}
	
	public void SaveCurrentState()
	{
		List<GUIStates> states = new List<GUIStates>();
		foreach (KeyValuePair<string, GUI3D> gui in GUI3DManager.Instance.ActiveGuis)
		{
			states.Add(new GUIStates(gui.Key, gui.Value.gameObject.activeSelf, gui.Value.IsVisible(), gui.Value.Depth));
		}
		lastStates.Push(states);
		lastStatesNames.Push(currentState);
		lastStatesDepth.Push(GUI3DManager.Instance.CurrentDepth);
	}
	
	/// <summary>
	/// Puts every GUI back as the last save left it, and that state; the GUIs it shows again are
	/// initialised.
	/// </summary>
	public void RestoreLastState(params object[] objs)
	{
		if (lastStates.Count == 0)
		{
			return;
		}
		GUI3DManager manager = GUI3DManager.Instance;
		foreach (GUIStates state in lastStates.Pop())
		{
			GUI3D gui = manager.ActiveGuis[state.Gui];
			bool wasShown = gui.gameObject.activeSelf && gui.IsVisible();
			gui.gameObject.SetActive(state.Active);
			gui.SetVisible(state.Visible);
			gui.Depth = state.Depth;
			if (state.Active && state.Visible && !wasShown)
			{
				gui.Init();
			}
		}
		manager.CurrentDepth = lastStatesDepth.Pop();
		SetCurrentState(lastStatesNames.Pop());
	}
	
	public void ClearCallStack()
	{
		lastStates.Clear();
		lastStatesNames.Clear();
		lastStatesDepth.Clear();
	}
		
	/// <summary>
	/// The file holds a group per state (the GUI it starts from) with its transitions as groups, whose
	/// assignments name Transition's fields, and ActiveGUIs = "A, B": the extra GUIs shown in that state.
	/// </summary>
	private void LoadStateMachine(string loadTransitions)
	{
		parser = new GUI3DStateMachineIO();
		foreach (KeyValuePair<string, object> state in parser.ReadTransitions(loadTransitions))
		{
			foreach (KeyValuePair<string, object> entry in (Dictionary<string, object>)state.Value)
			{
				Dictionary<string, object> t = entry.Value as Dictionary<string, object>;
				if (t == null)
				{
					AddActiveGUIOnState(state.Key, Array.ConvertAll(((string)entry.Value).Split(','), gui => gui.Trim()));
					continue;
				}
				AddTransition(state.Key, Read(t, "SwitchToGUI", ""), entry.Key, Read(t, "DisableOthers", false), Read(t, "HideOthers", false),
					Read(t, "SaveCurrentState", false), Read(t, "RestoreLastGUIState", false), Read(t, "LoadScene", ""), Read(t, "LoaderScreen", false),
					Read(t, "Fade", false), Read(t, "FadeOutMusic", false), Read(t, "ClearCallStack", false), Read(t, "State", ""));
			}
		}
	}
	
	private static T Read<T>(Dictionary<string, object> data, string name, T defaultValue)
	{
		object value;
		return data.TryGetValue(name, out value) ? (T)value : defaultValue;
	}
	
	/// <summary>
	/// Per-GUI snapshot of activity, visibility and depth.
	/// </summary>
	private class GUIStates
	{
		public string Gui;
		public bool Active;
		public bool Visible;
		public float Depth;
		
		public GUIStates(string gui, bool active, bool visible, float depth)
		{
			Gui = gui;
			Active = active;
			Visible = visible;
			Depth = depth;
		}
	}
}
