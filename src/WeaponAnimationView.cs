using UnityEngine;

/// <summary>
/// Cada vez que se activa una animacion, Weapon que deberia llamar aqui, pero como llama en Avatar, se envian ordenes desde WeaponAnimation.
/// Recibe Events de las Animaciones del Weapon y del Avatar
/// WeaponAnimationView es heredado (aunque no puede heredar) de Weapon en el prefab, en lugar de EquipableAsset. OJO
/// </summary>
public class WeaponAnimationView : MonoBehaviour
{	
	private WeaponView weaponView;
	private WeaponView secondaryView;
	private WeaponView meleeView;

	/// <summary>
	/// The melee view is optional and defaults to null.
	/// </summary>
	public void Init(AvatarView avatarView, WeaponView weaponView, WeaponView secondaryView, WeaponView meleeView = null)
	{
		this.weaponView = weaponView;
		this.secondaryView = secondaryView;
		this.meleeView = meleeView;
	}

	#region Animation_events
	#region arco
	public void StartDrawArrow()
	{
		StartWeaponAnimation();
	}
	public void StopDrawArrow()
	{
		StopWeaponAnimation();
	}
	#endregion
	
	#region armaDeFuego
	public void OnStopSwing()
	{
		StopWeaponAnimation();
	}

	public void OnStartSwing()
	{
		StartWeaponAnimation();
	}
	#endregion
	
	#endregion
	
	#region Weapon_events
	public void StartWeaponAnimation()
	{
		foreach (WeaponView view in new WeaponView[] { weaponView, secondaryView, meleeView })
		{
			if (view != null)
			{
				view.OnWeaponAnimationAttackStart();
			}
		}
	}
	
	public void StopWeaponAnimation()
	{
		foreach (WeaponView view in new WeaponView[] { weaponView, secondaryView, meleeView })
		{
			if (view != null)
			{
				view.OnWeaponAnimationAttackStop();
			}
		}
	}
	#endregion
}
