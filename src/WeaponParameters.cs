using UnityEngine;
using DeterministicSimulation;

/// <summary>
/// Bundles the base entry, level stats, view entry and owning avatar for building a Weapon.
/// </summary>
public class WeaponParameters
{
	public WeaponEntry weaponEntry;//Referencia al de base.c3py
	public WeaponLevelEntry weaponLevelEntry;//referencia a las estadisticas del arma en el nivel que corresponde
	public WeaponViewEntry weaponViewEntry;
	public Avatar avatar;
}
