using UnityEngine;

/// <summary>
/// Line variant. It overrides Starting, Idle and Ending but not Hidden.
/// </summary>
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

	private void UpdateLine()
	{
	}
}
