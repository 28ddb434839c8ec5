/*
 * Turns the frame's renderer on or off, and Show also records whether it should be grayscale. The
 * renderer is taken in Awake, so Show and Hide need Awake to have run.
 */
using UnityEngine;

public class SageTowerFrameEffect : MonoBehaviour
{
	private float intensity;

	private float intensityTarget;

	private float intensityVelocity;

	private Renderer frameRenderer;

	private bool grayscale;

	private void Awake()
	{
		frameRenderer = GetComponent<Renderer>();
	}

	public void Hide()
	{
		frameRenderer.enabled = false;
	}

	public void Show(bool grayscale)
	{
		this.grayscale = grayscale;
		frameRenderer.enabled = true;
	}

	private void Update()
	{
	}
}
