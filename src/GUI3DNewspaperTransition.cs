/*
 * Each frame passes MaxScaleSpeed and MaxAcceleration to the base class's Advance. The transition
 * ends on the frame Advance returns true.
 */
using UnityEngine;

public class GUI3DNewspaperTransition : GUI3DTransition
{	
	public GUI3DObject[] VisibleWhileTransition;
	public GUI3DObject[] VisibleAfterTransition;
		
	/// <summary>
	/// Given to Advance as its speed argument each frame; MaxAcceleration is the second argument.
	/// </summary>
	public float MaxScaleSpeed = 1.6f;
	public float MaxAcceleration = 1.2f;
	public float BounceFactor = 0.3f;
	
	private int samePositionFrames;
	private bool adjusted;
	private float factor;
	
	#region MonoBehaviour methods
	protected override void Awake()
	{
	}
		
	private void AdjustScale()
	{
	}
	
	protected override void OnEnable()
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
		// EndTransition is called from within this update as soon as Advance returns true.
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
