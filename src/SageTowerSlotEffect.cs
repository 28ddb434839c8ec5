/*
 * Visual state of one fusion slot. The Start methods and Hide only set a state, and Update applies
 * it every frame by turning the slot's renderers on or off. Hidden shows nothing. WaitingHero
 * shows the slot with its small edge, plus the blocker when heroIsTarget is set. HeroSelected
 * swaps in the big edge, and HeroFusion adds the vortex.
 */
using UnityEngine;

public class SageTowerSlotEffect : MonoBehaviour
{
	private enum State
	{
		Hidden,
		WaitingHero,
		HeroSelected,
		HeroFusion
	}

	/// <summary>
	/// Turns on the blocker in the waiting state.
	/// </summary>
	public bool heroIsTarget;

	public Renderer slotRenderer;

	public Renderer edgeRenderer;

	public Renderer edgeBigRenderer;

	public Renderer blockerRenderer;

	public Renderer vortexRenderer;

	private State currentState;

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
		// Starts hidden, so every renderer is switched off on the first Update.
		Hide();
	}

	public void Hide()
	{
		currentState = State.Hidden;
	}

	public void StartWaitingHero()
	{
		currentState = State.WaitingHero;
	}

	public void StartHeroSelected()
	{
		currentState = State.HeroSelected;
	}

	public void StartHeroFusion()
	{
		currentState = State.HeroFusion;
	}

	public void Update()
	{
		switch (currentState)
		{
			case State.Hidden: UpdateDisabled(); break;
			case State.WaitingHero: UpdateWaitingHero(); break;
			case State.HeroSelected: UpdateHeroSelected(); break;
			case State.HeroFusion: UpdateHeroFusion(); break;
		}
	}

	private void UpdateDisabled()
	{
		ShowRenderers(false, false, false, false);
	}

	private void UpdateWaitingHero()
	{
		ShowRenderers(true, false, heroIsTarget, false);
	}

	private void UpdateHeroSelected()
	{
		ShowRenderers(true, true, false, false);
	}

	private void UpdateHeroFusion()
	{
		ShowRenderers(true, true, false, true);
	}

	/// <summary>
	/// The slot with its edge, the big edge once a hero is in it, the blocker over a target still
	/// waiting, and the vortex of a fusion.
	/// </summary>
	private void ShowRenderers(bool slot, bool edgeBig, bool blocker, bool vortex)
	{
		slotRenderer.enabled = slot;
		// The small edge shows only with the slot and without the big edge, so the two edges never
		// show together.
		edgeRenderer.enabled = slot && !edgeBig;
		edgeBigRenderer.enabled = edgeBig;
		blockerRenderer.enabled = blocker;
		vortexRenderer.enabled = vortex;
	}
}
