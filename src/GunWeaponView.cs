using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Vista de un arma de fuego (weapon y weaponGun).
/// Recibe los comandos de animacion del Animation Event de Melee_Gun_Shoot
/// </summary>
public class GunWeaponView : WeaponView
{
	/// <summary>
	/// Referencias a los bones Muzzle_00, Muzzle_01 y Muzzle_02.
	/// Cada vez que hay un tiro se muestra un muzzle distinto, de forma ciclica.
	/// Se usa para:
	///  - Flash del muzzle.
	///  - Luces dinamicas de los muzzle flashes de los mortales (Bullet y Rocket, NO LASER)
	///  - Trail de la rocket.
	///
	/// Tambien se usa para los tiros:
	/// el disparo tiene que salir recto, independientemente de la animacion, apuntando al target.
	/// </summary>
	public Transform[] muzzles;
	
	/// <summary>
	/// Referencias a los bones [exhaust00]
	/// Cada vez que hay un tiro se muestra un exhaust distinto, de forma ciclica.
	/// Se usa para:
	///  - Flash del exhaust.
	///  - Luces dinamicas de los muzzle flashes de los mortales (Bullet y Rocket, NO LASER)
	///  - Trail de la rocket.
	///
	/// Tambien se usa para los tiros:
	/// el disparo tiene que salir recto, independientemente de la animacion, apuntando al target.
	/// </summary>
	public Transform[] exhausts;
	
	/// <summary>
	/// Indica si hay que desemparentar la posicion del tiro (muzzle y exhaust) o no. ver _Test.asset
	/// </summary>
	public bool unparentMuzzle = true;
	/// <summary>
	/// Works apart from unparentMuzzle, so exhausts can stay parented while muzzles are detached.
	/// </summary>
	public bool unparentExhaust = true;

        /// <summary>
        /// Referencia a las partículas que siempre salen cuando se recarga el arma.
        /// </summary>
	public ParticleSystem bulletShells;
	
	/// <summary>
	/// Indice de muzzle/exhaust activo.
	/// con modulo entre el largo arry para que sea ciclico
	/// </summary>
	int muzzleIndex = 0;
	/// <summary>
	/// Each index wraps modulo its array length; with 3 muzzles, shots use 0, 1, 2, 0 and so on.
	/// </summary>
	int exhaustIndex = 0;

	//Aquellas armas que puedan, al equiparse, cambiar el lugar de los muzzles.
	public void OverrideMuzzles(Transform[] overrideMuzzles = null, Transform[] overrideExhausts = null)
	{
		if (overrideMuzzles != null)
		{
			muzzles = overrideMuzzles;
		}
		if (overrideExhausts != null)
		{
			exhausts = overrideExhausts;
		}
	}
	
	//Muestra el flash de la punta del. cuando corresponde. Se supone que se muestra cada vez que dispara cada bala.
	protected void ShowMuzzleFlash()
	{
		if (muzzles.Length > 0)
		{
			ShowMuzzle(muzzles[muzzleIndex], unparentMuzzle);
			muzzleIndex = (muzzleIndex + 1) % muzzles.Length;
		}
	}

	protected void ShowWeaponExhaust()
	{
		if (exhausts.Length > 0)
		{
			ShowMuzzle(exhausts[exhaustIndex], unparentExhaust);
			exhaustIndex = (exhaustIndex + 1) % exhausts.Length;
		}
	}

	//Se muestra cuando el avatar comienza a sacar el arma de la funda (cuando aun esta en pose idle.
	public override void OnPreviewAttack(bool critical, bool sound, Transform targetTransform)
	{
	}
	
	//Se muestra cuando el avatar comienza a empuñar el arco y el proyectil sale del bone Muzzle_00
	public override void OnAttack(AttackInfo shotInfo, DamageInfo damageInfo)
	{
		if(sounds != null)
		{
			PlayAttackSound(damageInfo);
		}
		
		// The muzzle flash comes before the exhaust on every shot.
		ShowMuzzleFlash();
		ShowWeaponExhaust();
	}
	
	public void OnDrawGizmos()
	{
	}
	
	protected override void OnUpdate()
	{
	}
	
	//Estados del arma, siempre notifica, porque trata de sincronizar una llamada AttackStart siempre tenga que ser seguida de una llmada AttackStop.
	public override void OnWeaponAnimationAttackStart()
	{
		weapon.SetAttacking(true);
	}

	public override void OnWeaponAnimationAttackStop()
	{
		weapon.SetAttacking(false);
	}
	
	public override void PreLoadAssets()
	{
		base.PreLoadAssets();
	}

}
