using DeterministicSimulation;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns hero avatars that run between two points, added by WorldView.
/// </summary>
public class WorldViewRunningEnemiesSpawner : MonoBehaviour
{
    private bool spawningEnemies;
    private HeroData[] enemies;
    private float nextSpawnTime;
    private float timeBetweenSpawns;

    private List<AvatarView> runningEnemies;
    private float radius;

    public void Destroy()
    {
    }

    /// <summary>
    /// Takes the heroes to spawn and the start and end points of their run.
    /// </summary>
    public void SpawnRunningEnemies(HeroData[] enemies, Vector3 runFromPosition, Vector3 runToPosition)
    {
    }

    public void Update()
    {
    }
}
