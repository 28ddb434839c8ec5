using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Representa la vista de un arma de los Mortales, es decir de los Protagonistas y Antagonistas, 
/// de los equipamientos de Protagonista. Todos los Guardianes del Tesseract usan esta clase.
/// </summary>
public class WeaponView : MonoBehaviour, WeaponListener
{
	/// <summary>
	/// Material base, solo para modelos importados
	/// </summary>
	public Material weaponBaseMaterial;

	public Weapon weapon;

	public GameObject model;

	/// <summary>
	/// Hace que el arma se bindee a la mano de cierto Guardian.
	/// Si no se desea depender del bindeo, colocar directamente en el editor _Test.asset
	/// </summary>
	public WeaponViewBindHand bindHand;

	/// <summary>
	/// Los gameObjects que tienen que desactivarse en modo Preview
	/// </summary>
	public GameObject[] disableInPreviewMode;
	
	/// <summary>
	/// El tiempo se tiene que cumplir por cada tiro, para evitar ráfagas de disparo.
	/// </summary>
	public float shotAnimationCooldown;
	
	[HideInInspector]
	public Transform trans;

	[HideInInspector]
	public WeaponViewSounds sounds;

	protected AvatarView avatarView;

	protected float lastAttackTime;

	private Material weaponMaterial;
	private Material weaponGrayMaterial;

	private SoundChannel loopingSoundChannel;
	private float loopingSoundPitch;

	private Transform parentTrans;

	private WeaponLevelEntry previewWeaponLevelEntry;
	
	protected WeaponViewEntry previewWeaponViewEntry;

	#region Skins e interface
	private List<WeaponViewListener> weaponViewListeners = new List<WeaponViewListener>();
	private Renderer[] skinnableRenderers;
	private HeroMeshRendererInfo[] skinnableRenderersInfo;
	#endregion
	
	#region weapon dead
	private bool weaponDead;
	private float weaponDeadTime;
	
	private float buryTime;
	
	private bool canBury;
	#endregion
	
	public bool CanBeDestroyed
	{
		set
		{
			canBury = value;
		}
	}
	
	public void Awake()
	{
		// Caches the transform and the sound component once; subclasses read trans in OnInit.
		trans = transform;
                sounds = GetComponent<WeaponViewSounds>();
	}

	/// <summary>
	/// Debería llamarse por script inicializar el Weapon.
	/// Sólo se usa para el renderizado gráfico del Tesseract, no tiene lógica.
	/// </summary>
	public void Init(AvatarView avatarView, Weapon weapon, Transform bind)
	{
		this.avatarView = avatarView;
		this.weapon = weapon;
		parentTrans = bind;
		trans.SetParent(bind);
		weapon.SetWeaponListener(this);
		InitializeSkinnableRenderers();
		OnInit(false);
	}

	//Cada weapon que cambie algo lo debe definir en Init. Editar el originalWeaponColor en cada caso.
	protected virtual void OnInit(bool isPreview)
	{
	}

	public void ReplaceMaterial(Material mat)
	{
		// Visits direct children only; deeper descendants and the root's own renderer keep their
		// material.
		foreach(Transform child in trans)
		{
			Renderer renderer = child.GetComponent<Renderer>();
			
			if(renderer == null)
			{
				continue;
			}

			// Assigning .material makes an instance for each renderer rather than changing the
			// shared asset.
			renderer.material = mat;
		}
	}

	protected void SetMaterial(Material matWeapon, Material matHero)
	{
		weaponMaterial = matWeapon;
		ReplaceMaterial(matWeapon);
	}
	

	protected void ReplaceMaterial(Material matWeaponToReplace, Material matWeaponWith, Material matHeroToReplace, Material matHeroWith)
	{
		foreach (Renderer renderer in skinnableRenderers)
		{
			if (renderer.material == matWeaponToReplace)
			{
				renderer.material = matWeaponWith;
			}
		}
	}

	public void InitPreview(AvatarView avatarView, Transform bind, WeaponLevelEntry previewWeaponLevelEntry, WeaponViewEntry previewWeaponViewEntry)
	{
		this.avatarView = avatarView;
		this.previewWeaponLevelEntry = previewWeaponLevelEntry;
		this.previewWeaponViewEntry = previewWeaponViewEntry;
		parentTrans = bind;
		trans.SetParent(bind);
		foreach (GameObject go in disableInPreviewMode)
		{
			go.SetActive(false);
		}
		foreach (WeaponViewListener listener in weaponViewListeners)
		{
			listener.OnWeaponPreview();
		}
		InitializeSkinnableRenderers();
		OnInit(true);
	}
	
	private void InitializeSkinnableRenderers()
	{
		skinnableRenderers = GetComponentsInChildren<Renderer>();
		skinnableRenderersInfo = GetComponentsInChildren<HeroMeshRendererInfo>();
	}

        public void SetPassthroughColor(Color c)
        {
        }
	
	public void SetPreviewMaterialGray(bool gray)
	{
		ReplaceMaterial(gray ? weaponGrayMaterial : weaponMaterial);
	}
	
	/// <summary>
	/// Subclasses override these hooks for their visuals; the base versions do nothing.
	/// </summary>
	public virtual void OnAttack(AttackInfo attackInfo, DamageInfo damageInfo)
	{
	}
	
	public virtual void OnPreviewAttack(bool critical, bool sound, Transform targetTransform)
	{
	}
	
	/// <summary>
	/// Callers check that sounds is not null before calling this.
	/// </summary>
	public void PlayAttackSound(DamageInfo damageInfo)
	{
		SoundPropDynamic sound;
		if (weapon.isMeleeWeapon)
		{
			sound = damageInfo.critical ? sounds.attackMeleeCriticalSound : sounds.attackMeleeNormalSound;
		}
		else
		{
			sound = damageInfo.critical ? sounds.attackCriticalSound : sounds.attackNormalSound;
		}
		lastAttackTime = Time.time;
		if (sound != null)
		{
			SoundController.GetInstance().PlayPoolableSound(sound, audio, false, true, PoolableSoundType.MEDIUM, false);
		}
	}
	
	private void StopLoopingSound()
	{
	}
	
	public void SetLastHitVector(Vector3 lastHitVector)
	{
	}

	#region controlar colliders
	public void EnablePhysics()
	{
	}
	public void DisablePhysics()
	{
	}
	#endregion
	
	public void OnAvatarDeath()
	{
		weaponDead = true;
		weaponDeadTime = Time.time;
		foreach (WeaponViewListener listener in weaponViewListeners)
		{
			listener.OnWeaponDeath();
		}
	}

	public void Update ()
	{
		OnUpdate();
	}

	protected virtual void OnUpdate()
	{
	}
			
	/// <summary>
	/// Stops the looping sound whenever the object is disabled, so it does not keep playing.
	/// </summary>
	public void OnDisable()
	{
		StopLoopingSound();
	}
	
	public void EnableWeaponSkill()
	{
		foreach (WeaponViewListener listener in weaponViewListeners)
		{
			listener.OnWeaponSkillEnable();
		}
	}

	public void DisableWeaponSkill()
	{
		foreach (WeaponViewListener listener in weaponViewListeners)
		{
			listener.OnWeaponSkillDisable();
		}
	}
   
	/// <summary>
	/// Los métodos hasta aquí son sólo para que el rayo, laser, flecha (y otras weapons visuales) tengan la posición perfectamente colocada (apuntando recto al target)
	/// </summary>
	
	//Deberia llamarse por scripting en OnAttack. Por ahora esta en testing porque genera errores
	protected void ShowMuzzle(Transform container, bool parentMuzzle)
	{
	}
	
	/// <summary>
	/// Cada weapon debe llamar ResourceManager.UnloadAsset en base al sharedType, para cada asset usado.
	/// </summary>
	public virtual void DestroyMaterials()
	{
	}

	public void AddWeaponViewListener(WeaponViewListener l)
	{
		weaponViewListeners.Add(l);
	}

	/// <summary>
	/// Animation events end up here; subclasses decide whether to clear the weapon's attacking
	/// state.
	/// </summary>
	public virtual void OnWeaponAnimationAttackStop()
	{
	}
	
	public virtual void OnWeaponAnimationAttackStart()
	{
	}
	
	/// <summary>
		/// Se llama directamente en IngameScreen. No hay un equivalente a futuro. Podriamos especificarlo en llamados a scripting
	/// </summary>
	public virtual void PreLoadAssets()
	{
		if (sounds != null)
		{
			sounds.PreLoadAssets();
		}
	}
}
