/*
 * Circle marker that follows its target. On select, and in every state except Hidden, it moves to
 * the target and scales uniformly to size times the feedback scale: size 2 with scale 1.5 gives 3
 * on all axes.
 */
using UnityEngine;

public class GameCircleFeedback : GameFeedback
{
	public float size;

	public float buffMeshTargetScaleMultiplier;

	public Renderer buffMesh;

	public Renderer centerMesh;

	public Renderer radiusMesh;

	public Renderer targetMesh;

	protected override void Initialize()
	{
	}

	protected override void OnSelect()
	{
		UpdateCircle();
	}

	protected override void UpdateStarting()
	{
		UpdateCircle();
	}

	protected override void UpdateIdle()
	{
		UpdateCircle();
	}

	protected override void UpdateEnding()
	{
		UpdateCircle();
	}

	private void UpdateColors()
	{
	}

	private void UpdateCircle()
	{
		// On the target, as wide as the feedback's scale.
		trans.position = targetTransform.position;
		trans.localScale = Vector3.one * (size * feedbackScale);
	}
}
