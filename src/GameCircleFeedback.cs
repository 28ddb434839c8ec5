using UnityEngine;

/// <summary>
/// Circle variant of GameFeedback. It overrides the Starting, Idle and Ending steps but not Hidden.
/// </summary>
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
	}

	protected override void UpdateStarting()
	{
	}

	protected override void UpdateIdle()
	{
	}

	protected override void UpdateEnding()
	{
	}

	private void UpdateColors()
	{
	}

	private void UpdateCircle()
	{
	}
}
