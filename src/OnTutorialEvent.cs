/*
 * Handler signature that receives a single TutorialEvent.
 */
using UnityEngine;
public delegate void OnTutorialEvent(TutorialEvent tutorialEvent);
