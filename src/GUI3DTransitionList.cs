/*
 * Base component that loads transitions into a given GUI3DTransitionManager.
 */
using UnityEngine;

public abstract class GUI3DTransitionList : MonoBehaviour {
	protected GUI3DTransitionList() {
		
	}
	
	public abstract void LoadList(GUI3DTransitionManager TransitionManager);
}
