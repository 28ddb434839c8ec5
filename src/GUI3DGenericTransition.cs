/*
 * Times an intro or outro built from optional position and scale phases, each with its own delay,
 * duration and per-axis easing. After OnResetTransition zeroes the timer, each OnUpdate adds
 * GUI3DTime.DeltaTime to it. The transition ends once the longest enabled phase has run.
 */
using UnityEngine;

public class GUI3DGenericTransition : GUI3DTransition 
{	
	public enum Easing
	{
		Linear,
		QuadIn,
		QuadOut ,
		QuadInOut ,
		CubicIn,
		CubicOut,
		CubicInOut ,
		QuartIn,
		QuartOut,
		QuartInOut,
		QuinticIn,
		QuinticOut,
		QuinticInOut,
		SinIn,
		SinOut,
		SinInOut,
		ExpIn,
		ExpOut,
		ExpInOut,
		CircularIn ,
		CircularOut,
		CircularInOut,
		Curve
	}	

	/// <summary>
	/// Easing choices per axis, with a curve field beside each axis.
	/// </summary>
	[System.Serializable]
	public class EasingPerAxis
	{
		public Easing X;
		public Easing Y;
		public Easing Z;
		
		public AnimationCurve Curve_X;
		public AnimationCurve Curve_Y;
		public AnimationCurve Curve_Z;
	}
	
	[HideInInspector]
	public bool PositionIn;
	[HideInInspector]
	public EasingPerAxis PosInEasingType = new EasingPerAxis();
	[HideInInspector] 
	public float DurationPosIn;
	[HideInInspector] 
	public float DelayPositioningIn;
	
	[HideInInspector] 
	public bool PositionOut;
	[HideInInspector]
	public EasingPerAxis PosOutEasingType = new EasingPerAxis();
	[HideInInspector] 
	public float DurationPosOut;
	[HideInInspector] 
	public float DelayPositioningOut;
	
	[HideInInspector]
	public bool ScaleIn;
	[HideInInspector]
	public EasingPerAxis ScaleInEasingType = new EasingPerAxis();
	[HideInInspector] 
	public float DurationScaleIn;
	[HideInInspector] 
	public float DelayScalingIn;
	
	[HideInInspector]
	public bool ScaleOut;
	[HideInInspector] 
	public EasingPerAxis ScaleOutEasingType = new EasingPerAxis();
	[HideInInspector] 
	public float DurationScaleOut;
	[HideInInspector] 
	public float DelayScalingOut;
	
	/// <summary>
	/// Seconds since the last reset; both the intro and the outro checks read it.
	/// </summary>
	private float timer;
	
	#region Transition state change methods
	protected override void OnResetTransition()
	{
		// Without this, a timer left past the previous limit would end the next run on its first
		// update.
		timer = 0;
	}
	
	protected override void OnStartTransition()
	{
	}
	
	protected override void OnStopTransition()
	{
	}
	#endregion
	
	public void SetStartIntroValues()
	{
	}
	
	public void SetStartOutroValues()
	{
	}
	
	protected override void OnUpdate ()
	{
		timer += GUI3DTime.DeltaTime;
		// intro comes from the base class and chooses which phase settings bound this run.
		if (intro)
		{
			UpdateTransIn();
		}
		else
		{
			UpdateTransOut();
		}
	}

	private void UpdateTransIn()
	{
		// The run lasts as long as its longest enabled phase, delay plus duration, and a disabled
		// phase counts as 0. For example, position 0.5 + 1 and scale 0 + 2 end at timer 2. With
		// neither phase enabled, the limit is 0 and the first update ends it.
		if (timer >= Mathf.Max(PositionIn ? DelayPositioningIn + DurationPosIn : 0, ScaleIn ? DelayScalingIn + DurationScaleIn : 0))
		{
			EndTransition();
		}
	}
	
	private void UpdateTransOut()
	{
		// Same rule as the intro, using the outro settings.
		if (timer >= Mathf.Max(PositionOut ? DelayPositioningOut + DurationPosOut : 0, ScaleOut ? DelayScalingOut + DurationScaleOut : 0))
		{
			EndTransition();
		}
	}
	
	public void TestInTransition(float time)
	{
	}
	
	public void TestOutTransition(float time)
	{

	}
	
	private void UpdatePos(Vector3 startPos, Vector3 endPos, EasingPerAxis easingType, float t, float duration)
	{		
	}
	
	private void UpdateScale(Vector3 startScale, Vector3 endScale, EasingPerAxis easingType, float t, float duration)
	{		
	}
	
	private void SetPosition(Vector3 position)
	{
	}
	
	private void SetScale(Vector3 scale)
	{
	}
}
