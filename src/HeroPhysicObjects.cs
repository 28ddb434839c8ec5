/*
 * Holds extra rigidbodies that are made kinematic in Awake. EnablePhysics releases them all with
 * one shared velocity, and DisablePhysics makes them kinematic again.
 */
using UnityEngine;

public class HeroPhysicObjects : MonoBehaviour
{
	public Rigidbody[] rigidbodies;

	private void Awake()
	{
		DisablePhysics();
	}

	public void EnablePhysics(Vector3 lastHitVector)
	{
		foreach (Rigidbody body in rigidbodies)
		{
			body.isKinematic = false;
			body.velocity = lastHitVector;
		}
	}

	public void DisablePhysics()
	{
		foreach (Rigidbody body in rigidbodies)
		{
			body.isKinematic = true;
		}
	}
}
