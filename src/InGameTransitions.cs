/*
 * A transition list whose LoadList registers no transitions with the manager it is given.
 */
using UnityEngine;

public class InGameTransitions : GUI3DTransitionList
{
	public override void LoadList(GUI3DTransitionManager TransitionManager)
	{
	}
}
