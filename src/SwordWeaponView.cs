/*
 * Gives a blade view a trail effect that shows only while an attack animation plays. OnInit picks
 * the trail prefab by whether the weapon is melee, spawns it at the weapon, parents it there and
 * hides it. Animation start shows the trail, and stop hides it and clears the weapon's attacking
 * flag.
 */
using UnityEngine;
using DeterministicSimulation;

/// <summary>
/// Vista de un blade (arma de melee!)
/// no hay munición ni velocidad de ataque, solo un área de ataque.
/// </summary>
public class SwordWeaponView : WeaponView 
{
	public SwordTrail trail;
	
	private bool preview = true;
	private bool trailEnabled = false;

	public bool TrailEnabled 
	{ 
		set
		{
			trailEnabled = value;
			// With no trail the value is still stored, so the setter works before OnInit runs.
			if (trail != null)
			{
				trail.gameObject.SetActive(value);
			}
		}
	}

	public override void OnWeaponAnimationAttackStart()
	{
		TrailEnabled = true;
	}
	
	public override void OnWeaponAnimationAttackStop()
	{
		TrailEnabled = false;
		weapon.SetAttacking(false);
	}
	
	protected override void OnInit(bool isPreview)
	{
		string trailName;
		if(weapon.isMeleeWeapon)
		{
			trailName = "SwordTrailPivot";
		}
		else
		{
			trailName = "SwordTrailPivot_Weapon";
		}
		GameObject trailGo = (GameObject)GameObject.Instantiate(ResourceManager.GetInstance().LoadAsset<GameObject>("Weapons", trailName), transform.position, Quaternion.identity);

		trail = trailGo.GetComponentInChildren<SwordTrail>();
		trailGo.transform.parent = transform;
		preview = isPreview;
		TrailEnabled = false;
	}

	public void OnDrawGizmos()
	{
	}
}
