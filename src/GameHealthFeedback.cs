using UnityEngine;

/// <summary>
/// Overrides all four state steps, including Hidden.
/// </summary>
public class GameHealthFeedback : GameFeedback
{
	public float size;

	public Renderer healthMesh;

	private Material healthMaterial;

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
