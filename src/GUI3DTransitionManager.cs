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
		
	public void Init()
	{
	}
	
	public void SetCurrentState(string state)
	{		
	}

	private void UpdateExtraGuis(string lastState, string newState)
	{	
	}
	
	public void AddActiveGUIOnState(string state, params string[] guis)
	{
	}
		
	public void AddTransition(string fromGUI, string toGUI, string transitionName, bool disable, bool hide, bool saveState = false, bool clearStack = false)
	{		
	}
	
	public void AddHideCurrent(string fromGUI, string toState, string transitionName)
	{
	}
	
	public void AddTransitionClearCallStack(string fromGUI, string toGUI, string transitionName, bool disable, bool hide)
	{		
	}
	
	public void AddRestoreTransition(string fromGUI, string transitionName, bool disable, bool hide)
	{
	}
	
	public void AddLoadSceneTransition(string fromGUI, string transitionName, bool hideCurrent, string loadScene, bool loaderScreen, bool fadeToBlack, bool fadeOutMusic)
	{
	}
			
	/// <summary>
	/// A call with exactly seven positional arguments binds to the public overload, where the
	/// seventh bool is clearStack, not restoreState. Pass at least eight arguments, or name one, to
	/// reach this method.
	/// </summary>
	private void AddTransition(string fromGUI, string toGUI, string transitionName, bool disableOthers, bool hideOthers, bool saveState, bool restoreState, string loadScene = "", bool loaderScreen = false, bool fadeToBlack = false, bool fadeOutMusic = false, bool clearCallStack = false, string state = "")
	{
	}
		
	/// <summary>
	/// objs comes after optional parameters, so passing parameter objects positionally also
	/// requires giving callback and enqueue.
	/// </summary>
	public void ExecuteTransition(string transition, OnTransitionExecEnd callback = null, bool enqueue = false, params object[] objs)
	{
	}

	private void doTransition(Transition t)
	{
	}

	public void HideAll()
	{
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
	
	private void Load()
	{
	}
	
	private void OnTransitionEnd(GUI3DOnTransitionEndEvent evt)
	{
	}
	
	public void SaveCurrentState()
	{
	}
	
	public void RestoreLastState(params object[] objs)
	{
	}
	
	public void ClearCallStack()
	{
	}
		
	private void LoadStateMachine(string loadTransitions)
	{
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
		}
	}
}
