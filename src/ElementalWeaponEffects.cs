/*
 * Turns a set of elemental particle objects on and off in step with a sword weapon view's events.
 * Awake registers this component as a listener on a SwordWeaponView on the same object. Enabling
 * the skill shows every particle object, while preview, disabling the skill and death hide them
 * all.
 */
using UnityEngine;
using DeterministicSimulation;

/// <summary>
/// Efectos elementales del Ninja (Ghowi).
/// Agrega el corte del Sword como particulas.
/// </summary>
public class ElementalWeaponEffects : MonoBehaviour, WeaponViewListener
{
	public MissileTrail elementalTrail;
        public ParticleSystem[] elementalParticles;

	private SwordWeaponView weaponView;
	
	public void Awake()
	{
		
		// Without a SwordWeaponView here, no event ever toggles the particles.
		weaponView = GetComponent<SwordWeaponView>();
		if (weaponView != null)
		{
			weaponView.AddWeaponViewListener(this);
		}
	}
	
	public void OnWeaponPreview()
	{
		foreach(ParticleSystem ps in elementalParticles)
		{
			ps.gameObject.SetActive(false);
		}
	}
	
	public void OnWeaponAttack()
	{
	}
	
	public void OnWeaponSkillEnable()
	{
		foreach(ParticleSystem ps in elementalParticles)
		{
			ps.gameObject.SetActive(true);
		}
	}
	
	public void OnWeaponSkillDisable()
	{
		foreach(ParticleSystem ps in elementalParticles)
		{
			ps.gameObject.SetActive(false);
		}
	}
	
	public void OnWeaponDeath()
	{
		foreach(ParticleSystem ps in elementalParticles)
		{
			ps.gameObject.SetActive(false);
		}
	}
}
