using UnityEngine;
using DeterministicSimulation;

public class SpearWeaponView : WeaponView 
{
	/// <summary>
	/// Reference al bone Muzzle_X.
	/// Se usa para los disparos para que sean rectos
	/// </summary>
	public Transform muzzle;
	
	/// <summary>
	/// Si esta en cero, estan habilitados los efectos de rayo u otros.
	/// Con este CounterTimer se deshabilitan los efectos de rayo u otros una cierta cantidad de tiempo.
	/// </summary>
	private CounterTimer timer;

	/// <summary>
	/// Plays the sound only; the spear shows no flash here.
	/// </summary>
	public override void OnAttack (AttackInfo attackInfo, DamageInfo damageInfo)
	{
		if(sounds != null)
		{
			PlayAttackSound(damageInfo);
		}
	}

	protected override void OnUpdate ()
	{
	}
	
	//Avisa que termino completamente con el primer tiro de la animacion.
	public override void OnWeaponAnimationAttackStop()
	{
		// Clears the weapon's attacking flag so a new attack can start.
		weapon.SetAttacking(false);
	}
}
