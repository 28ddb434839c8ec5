/*
 * Bar drawn above its source. On select and while Idle it sits two units over the source and
 * stretches on x to size times the value, so 0 collapses it and 1 gives its full size. Starting
 * and Ending leave it where it last was.
 */
using UnityEngine;

public class GameCooldownFeedback : GameFeedback
{
	public float size;

	public Renderer cooldownMesh;

	private Material cooldownMaterial;

	protected override void Initialize()
	{
	}

	protected override void OnSelect()
	{
		UpdatePositioning();
	}

	protected override void UpdateHidden()
	{
	}

	protected override void UpdateStarting()
	{
	}

	protected override void UpdateIdle()
	{
		UpdatePositioning();
	}

	protected override void UpdateEnding()
	{
	}

	private void UpdateColors()
	{
	}

	private void UpdatePositioning()
	{
		// Over the source, as long as the value's part of its size.
		trans.position = sourceTransform.position + Vector3.up * 2;
		trans.localScale = new Vector3(size * value, 1, 1);
	}
}
