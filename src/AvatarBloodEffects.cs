/*
 * A Unity component whose Start and Update do nothing.
 */
using UnityEngine;

public class AvatarBloodEffects : MonoBehaviour
{
    private void Start() { }
	
    private void Update() { }
}
