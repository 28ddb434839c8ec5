/*
 * Action a tutorial step takes on retry: Default (0), Cancel or Finish.
 */
using UnityEngine;
public enum TutorialStepActionOnRetry
{
	Default,
	Cancel,
	Finish
}
