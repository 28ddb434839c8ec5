using UnityEngine;
using DeterministicSimulation;

public class AnimatorCamera : AnimatedCamera
{
	private Animator animator;
    
	public override void Awake()
	{
		base.Awake();
	
		// An Animator must be on the same GameObject. It starts disabled so the camera stays still
		// until Play.
		animator = GetComponent<Animator>();
		animator.enabled = false;
	}	

	protected override void OnPlay()
	{
		base.OnPlay();

		animator.enabled = true;
	}

	protected override void OnStop()
	{
		base.OnStop();

		animator.enabled = false;

		// The local transform is reset and kept through the reparenting, so the camera sits at the
		// original parent's origin.
		trans.localPosition = Vector3.zero;
		trans.localRotation = Quaternion.identity;

		trans.SetParent(originalParent, false);
	}
}
