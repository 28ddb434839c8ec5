using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Receives parser callbacks for opening and closing groups, for bool, string and float
/// assignments, and for errors.
/// </summary>
public class GUI3DStateMachineIO : ParserBase {
	
#region Class methods
	
	#region Methods
		/// <summary>
		/// Both paths must name the same folder: the write path is under the project's
		/// Assets/Resources folder, and the read path leaves out that prefix.
		/// </summary>
		private const string WRITE_TRANSITION_FILE = "Assets/Resources/GUI3D/Transitions/";
		private const string READ_TRANSITION_FILE = "GUI3D/Transitions/";
	
		public void WriteTransitions(string filename, Dictionary<string, object> transitions) {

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

	}

	protected override void OnCloseGroup(string group) {
		

	}
	
	protected override void OnAssign(string varName, bool value) {
		

	}
	
	protected override void OnAssign(string varName, string value) {
		

	}
	
	protected override void OnAssign(string varName, float value) {
		

	}
	
	protected override void OnError(string error) {

	}

#endregion
	
}
