/*
 * Line marker from source to target, redrawn on select and in every state except Hidden.
 */
using UnityEngine;

public class GameLineFeedback : GameFeedback
{
	public float width;

	public Renderer aerialRenderer;

	public Renderer meshRenderer;

	private Material lineMaterial;

	private float guiTime;

	protected override void Initialize()
	{
	}

	protected override void OnSelect()
	{
		UpdateLine();
	}

	protected override void UpdateStarting()
	{
		UpdateLine();
	}

	protected override void UpdateIdle()
	{
		UpdateLine();
	}

	protected override void UpdateEnding()
	{
		UpdateLine();
	}

	private void UpdateColors()
	{
	}

	private void UpdateLine()
	{
		// From the source to the target.
		trans.position = (sourceTransform.position + targetTransform.position) / 2;
		// The line is centred between the two ends and stretched on z to their distance: ends 6
		// units apart give a z scale of 6 at the midpoint. The width only sets x, and the rotation
		// is not set here.
		trans.localScale = new Vector3(width, 1, (targetTransform.position - sourceTransform.position).magnitude);
	}
}
