/*
 * Each frame passes MaxSpeed and MaxAcceleration to the base class's Advance. The transition ends
 * on the frame Advance returns true.
 */
using UnityEngine;

public class GUI3DSlideBounceTransition : GUI3DTransition 
{	
	public float MaxSpeed = 2.2f;
	public float MaxAcceleration = 1.5f;
	public float BounceFactor = 0.3f;
	
	public bool RoundPos;	
	
	private bool adjusted;
	
	#region MonoBehaviour methods
	protected override void Awake()
	{
	}
	
	private void AdjustPositions()
	{
	}
	#endregion
	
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
		if (Advance(MaxSpeed, MaxAcceleration))
		{
			EndTransition();
		}
	}
	
	private void SlideOut()
	{
	}
	
	private void SlideIn()
	{
	}
	
	private void SetPosition(Vector3 position)
	{
	}
}
