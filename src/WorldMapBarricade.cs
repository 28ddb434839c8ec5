/*
 * Scene component for a barricade on the world map. Its public fields are Unity-serialized
 * settings for parts, visual states, collider, debris, health, cover and the two block chance and
 * absorbed damage pairs. Its private fields hold live parts, the Barricade, and the last health
 * percent and state index. It overrides the init, update and killed hooks it inherits.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldMapBarricade : WorldMapObject
{
	public GameObject[] parts;
	public GameObject[] states;
	public Collider barricadeCollider;
	public string debrisType;
	public bool removeWhenDestroyed;
	public bool keepCoveringAfterDestroyed;
	public bool damageable;
	public int maxHealth;
	public bool coverOnlyCorners;
	public bool shootOnlyFromCorners;
	public int blockChance;
	public int absorbedDamage;
	public int blockChance2;
	public int absorbedDamage2;
	private List<GameObject> partsAlive;
	private Barricade barricade;
	private int lastHealthPercent;
	private int lastStateIndex;
	protected override void OnInit()
	{
	}
	protected override void OnUpdate()
	{
	}
	public override void OnWorldObjectKilled(WorldObject worldObject, WorldObject killer)
	{
	}
	private void UpdateState()
	{
	}
	private void DestroyBarricadeParts()
	{
	}
}
