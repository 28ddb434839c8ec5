using UnityEngine;
using DeterministicSimulation;

/// <summary>
/// Vista de un arco (weapon).
/// Recibe los comandos de animacion del Animation Event de Melee_Bow_00_Shoot.
/// </summary>
public class BowWeaponView : WeaponView
{
	/// <summary>
	/// Referencia al bone Muzzle_00.
	/// Se usa para los efectos de particulas que salen de la punta del arco:
	///  - Rayo.
	/// 
	/// Tambien se usa para los tiros:
	/// el disparo tiene que salir recto, independientemente de la animacion, apuntando al target.
	/// </summary>
	public Transform muzzle;
	
	/// <summary>
	/// Referencia al bone Weapon_Bow_S01_00_Bone
	/// La animacion Idle usa la transformacion de este bone
	/// </summary>
	public Transform bowstringBone;
        
        public Transform arrowTransform;
        
	/// <summary>
	/// Indica si hay que desemparentar la posicion del tiro (muzzle) o no. ver _Test.asset
	/// </summary>
	public bool unparentMuzzle = true;
	
	/// <summary>
	/// Si esta en cero, estan habilitados los efectos de rayo u otros.
	/// Con este CounterTimer se deshabilitan los efectos de rayo u otros una cierta cantidad de tiempo.
	/// </summary>
	private CounterTimer timer;
	
	private Transform handBindPoint;

	protected override void OnInit(bool isPreview)
	{
		// Starts at zero, so ray and other effects are enabled from the first frame.
		timer = new CounterTimer(0);
		
		//Desemparenta el muzzle
		if(unparentMuzzle)
		{
			// Runs only when unparentMuzzle is set; passing false detaches the muzzle from the
			// weapon so shots leave straight toward the target whatever the animation does.
			ShowMuzzle(trans, false);
		}
	}
	
	//Solo muestra el flash de la punta del arco cuando usa el rayo
	protected void ShowMuzzleFlash()
	{
	}

	//Se muestra cuando el avatar comienza a sacar el arma de la funda (cuando aun esta en pose idle.
	public override void OnPreviewAttack(bool critical, bool sound, Transform targetTransform)
	{
		// The flash comes before the sound, so it still shows when sound is false.
		ShowMuzzleFlash();
		
		if(sound && sounds != null)
		{
			// Only one of the two clips plays, chosen by critical; a missing clip means silence,
			// not a fallback to the other one.
			AudioSource source = audio;
			
			if(critical)
			{
				if(sounds.attackCriticalSound != null)
				{
					SoundController.GetInstance().PlayPoolableSound(sounds.attackCriticalSound, source, false, true, PoolableSoundType.MEDIUM, false);
				}
			}
			else
			{
				if(sounds.attackNormalSound != null)
				{
					SoundController.GetInstance().PlayPoolableSound(sounds.attackNormalSound, source, false, true, PoolableSoundType.MEDIUM, false);
				}
			}
		}
	}
	
	//Se muestra cuando el avatar comienza a empuñar el arco y el proyectil sale del bone Muzzle_00
	public override void OnAttack(AttackInfo shotInfo, DamageInfo damageInfo)
	{
		// Sounds comes from GetComponent in Awake and can be null when the prefab has no
		// WeaponViewSounds.
		if(sounds != null)
		{
			PlayAttackSound(damageInfo);
		}
		
		ShowMuzzleFlash();
	}
	
	public void OnDrawGizmos()
	{
		if(muzzle == null)
		{
			return;
		}

                if(bindHand != null)
                {
                        Transform srcRoot;
                        // With no avatar, as in the equip-screen preview, the weapon's parent
                        // stands in as the root.
                        if(avatarView == null || avatarView.transform == null)
                        {//Para la vista preview del arco en equiparse
                                srcRoot = gameObject.transform.parent;
                        }
                        else
                        {
                                srcRoot = avatarView.transform;
                        }
                        
                        // The muzzle's local position is mapped through the chosen root, not
                        // through the muzzle's own parent.
                        Vector3 muzzlePos = srcRoot.TransformPoint(muzzle.localPosition);
                        
                        if(handBindPoint == null)
                        {
                                // Creates one BindPoint object the first time and then reuses it,
                                // since the field keeps it.
                                handBindPoint = new GameObject("BindPoint").transform;
                        }
                        Gizmos.DrawIcon(muzzlePos, "Gizmos/move", true);
                }
	}

	public override void OnWeaponAnimationAttackStart()
	{
	}
	
	public override void OnWeaponAnimationAttackStop()
	{
		// Clears the weapon's attacking flag when the attack animation ends; without this the
		// weapon stays in attack state.
		weapon.SetAttacking(false);
	}
	
	protected override void OnUpdate()
	{
	}
}
