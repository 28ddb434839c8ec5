using UnityEngine;

/// <summary>
/// Overrides all four state steps, including Hidden.
/// </summary>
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
	}

	protected override void UpdateHidden()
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

	private void UpdatePositioning()
	{
	}
}
