/*
 * Turns a transitions text resource into a tree of dictionaries by handling the base parser's
 * callbacks. Opening a group adds a child dictionary under its name and makes it current, with the
 * parent pushed on a stack. Closing a group pops the parent back. Assignments store bool, string
 * or float values in whichever dictionary is current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUI3DStateMachineIO : ParserBase {
	
#region Class methods
	
	#region Methods
		/// <summary>
		/// The write path includes the Assets/Resources prefix, while the read path is relative to
		/// Resources, so both name the same folder.
		/// </summary>
		private const string WRITE_TRANSITION_FILE = "Assets/Resources/GUI3D/Transitions/";
		private const string READ_TRANSITION_FILE = "GUI3D/Transitions/";
	
		public void WriteTransitions(string filename, Dictionary<string, object> transitions) {

		}
		
		/// <summary>
		/// Reads Resources READ_TRANSITION_FILE + filename into nested dictionaries, one per group.
		/// </summary>
		public Dictionary<string, object> ReadTransitions(string filename) {
			// These must be reset before Parse, because every callback writes through currentData.
			transitions = new Dictionary<string, object>();
			dataStack = new Stack<Dictionary<string, object>>();
			currentData = transitions;
			// If no asset exists at this path, the cast yields null and reading .text throws.
			Parse(((TextAsset)Resources.Load(READ_TRANSITION_FILE + filename)).text);
			return transitions;
		}
			
	#endregion
	
#endregion

#region Class variables

	private Dictionary<string, object>                 transitions;
	private Stack<Dictionary<string, object>>           dataStack;
	private Dictionary<string, object>				   currentData;
	
#endregion

#region Callbacks
	
	protected override void OnOpenGroup(string group) {
		Dictionary<string, object> data = new Dictionary<string, object>();
		// A repeated group name replaces the earlier child dictionary.
		currentData[group] = data;
		dataStack.Push(currentData);
		currentData = data;
	}

	protected override void OnCloseGroup(string group) {
		// The group name is not checked. A close with no matching open pops an empty stack, which
		// throws.
		currentData = dataStack.Pop();
	}
	
	protected override void OnAssign(string varName, bool value) {
		// A later assignment to the same name overwrites the earlier value.
		currentData[varName] = value;
	}
	
	protected override void OnAssign(string varName, string value) {
		currentData[varName] = value;
	}
	
	protected override void OnAssign(string varName, float value) {
		currentData[varName] = value;
	}
	
	protected override void OnError(string error) {
		Debug.LogError("GUI3DStateMachineIO: " + error);
	}

#endregion
	
}
