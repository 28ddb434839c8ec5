/*
 * Each frame passes MaxSpeed and MaxAcceleration to the base class's Advance. The transition ends
 * on the frame Advance returns true.
 */
using UnityEngine;

public class GUI3DSlideTransition : GUI3DTransition 
{	
	public enum Type
	{
		AtEnd, 
		AtBegining
	}
	
	public float MaxSpeed = 1.5f;
	public float MaxAcceleration = 1.5f;
	public bool RoundPos;	
	public bool invertHorizontalAxisOnShow = false;
	public Type EaseType = Type.AtEnd;
	
	private float initialMaxSpeed;
	private float initialMaxAcceleration;
		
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
	
	private void Slide()
	{
	}
	
	private void SetPosition(Vector3 position)
	{
	}		
}
