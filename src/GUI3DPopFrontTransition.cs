/*
 * Each frame passes MaxScaleSpeed and MaxAcceleration to the base class's Advance. The transition
 * ends on the frame Advance returns true.
 */
using UnityEngine;

public class GUI3DPopFrontTransition : GUI3DTransition 
{	
	public float MaxScaleSpeed = 1.5f;
	public float MaxAcceleration = 1.5f;
	public float BounceFactor = 0.3f;
	
	private int samePositionFrames;
	private float initialMaxScaleSpeed;
	private float initialMaxAcceleration;
	private float initialBounceFactor;
		
	#region Transition state change methods
	protected override void OnResetTransition()
	{
	}
	
	protected override void OnStartTransition()
	{
	}
	
	protected override void OnStopTransition()
	{
	}
	#endregion
	
	protected override void OnUpdate()
	{
		// EndTransition runs inside the same update that Advance reports true.
		if (Advance(MaxScaleSpeed, MaxAcceleration))
		{
			EndTransition();
		}
	}

	private void PoppingIn()
	{
	}
	
	private void PoppingOut()
	{
	}
}
