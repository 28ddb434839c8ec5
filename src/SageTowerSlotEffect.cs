using UnityEngine;

public class SageTowerSlotEffect : MonoBehaviour
{
	/// <summary>
	/// Hidden is the zero value, so a new instance starts Hidden. Reordering the members changes
	/// that starting state.
	/// </summary>
	private enum State
	{
		Hidden,
		WaitingHero,
		HeroSelected,
		HeroFusion
	}

	public bool heroIsTarget;

	public Renderer slotRenderer;

	public Renderer edgeRenderer;

	public Renderer edgeBigRenderer;

	public Renderer blockerRenderer;

	public Renderer vortexRenderer;

	private State currentState;

	/// <summary>
	/// Each animated value keeps its current value, target and velocity as fields, so it carries
	/// over between Update calls.
	/// </summary>
	private float colorIntensity;

	private float colorIntensityTarget;

	private float colorIntensityVelocity;

	private float threshold;

	private float thresholdTarget;

	private float thresholdVelocity;

	private float blockerColorIntensity;

	private float blockerColorIntensityTarget;

	private float blockerColorIntensityVelocity;

	private float vortexColorIntensity;

	private float vortexColorIntensityTarget;

	private float vortexColorIntensityVelocity;

	public void Awake()
	{
	}

	public void Hide()
	{
	}

	public void StartWaitingHero()
	{
	}

	public void StartHeroSelected()
	{
	}

	public void StartHeroFusion()
	{
	}

	public void Update()
	{
	}

	private void UpdateDisabled()
	{
	}

	private void UpdateWaitingHero()
	{
	}

	private void UpdateHeroSelected()
	{
	}

	private void UpdateHeroFusion()
	{
	}
}
