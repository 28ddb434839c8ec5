/*
 * Adds a running-enemies spawner at Awake, plus a background view when a map is already set. Init
 * takes a new map, SpawnRunningEnemies hands off to the spawner, and Destroy clears the spawner's
 * enemies and the map.
 */
using DeterministicSimulation;
using UnityEngine;

public class WorldView: MonoBehaviour
{
	public WorldMap worldMap;

	private bool initialized;

    private WorldViewRunningEnemiesSpawner enemiesSpawner;

	public void Awake()
	{
        if (worldMap != null)
        {
            gameObject.AddComponent<BackgroundView>().Init(worldMap);
        }

        enemiesSpawner = gameObject.AddComponent<WorldViewRunningEnemiesSpawner>();
	}

	public void Init(World world, WorldMap worldMap)
	{
		this.worldMap = worldMap;
		initialized = true;
	}

	public void Destroy()
	{
		enemiesSpawner.Destroy();
		worldMap = null;
		initialized = false;
	}
    
    public void SpawnRunningEnemies(HeroData[] enemies, Vector3 runFromPosition, Vector3 runToPosition)
    {
        enemiesSpawner.SpawnRunningEnemies(enemies, runFromPosition, runToPosition);
    }
}
