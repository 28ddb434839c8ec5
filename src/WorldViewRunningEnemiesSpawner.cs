/*
 * Spawns enemy hero views one at a time, half a second apart, beside the start point, and moves
 * each toward the end point at three units a second, destroying it on arrival. SpawnRunningEnemies
 * sets the list and resets the count; Destroy removes every running view and stops spawning.
 */
using DeterministicSimulation;
using System.Collections.Generic;
using UnityEngine;

public class WorldViewRunningEnemiesSpawner : MonoBehaviour
{
    private const float RUN_SPEED = 3;

    private bool spawningEnemies;
    private HeroData[] enemies;
    private float nextSpawnTime;
    private float timeBetweenSpawns = 0.5f;

    private List<AvatarView> runningEnemies = new List<AvatarView>();
    private float radius = 1;

    private AvatarViewManager avatarViewManager = new AvatarViewManager();
    private int spawnedEnemies;
    private Vector3 runFromPosition;
    private Vector3 runToPosition;

    public void Destroy()
    {
        foreach (AvatarView avatarView in runningEnemies)
        {
            Destroy(avatarView.gameObject);
        }
        runningEnemies.Clear();
        spawningEnemies = false;
    }

    public void SpawnRunningEnemies(HeroData[] enemies, Vector3 runFromPosition, Vector3 runToPosition)
    {
        this.enemies = enemies;
        this.runFromPosition = runFromPosition;
        this.runToPosition = runToPosition;
        spawnedEnemies = 0;
        // An empty list never starts spawning, so Update never indexes into it.
        spawningEnemies = enemies.Length > 0;
        // The first enemy therefore appears on the next Update.
        nextSpawnTime = Time.time;
    }

    /// <summary>
    /// One enemy a spawn time, each beside the last one within the radius; each is removed when it
    /// has run to the end.
    /// </summary>
    public void Update()
    {
        if (spawningEnemies && Time.time >= nextSpawnTime)
        {
            HeroData hero = enemies[spawnedEnemies];
            // Views are looked up by the hero's AvatarId and Quality joined by an underscore; for
            // example, AvatarId abc with Quality q gives abc_q.
            AvatarView avatarView = avatarViewManager.CreateAvatarView(AvatarViewMasterList.Instance.GetEntry(hero.AvatarId + "_" + hero.Quality));
            // Offsets cycle through -1, 0 and +1 times the radius along x, so enemies 0, 1, 2 and
            // 3 sit at -1, 0, 1 and -1.
            avatarView.transform.position = runFromPosition + Vector3.right * (radius * (spawnedEnemies % 3 - 1));
            runningEnemies.Add(avatarView);
            spawnedEnemies++;
            spawningEnemies = spawnedEnemies < enemies.Length;
            nextSpawnTime = Time.time + timeBetweenSpawns;
        }
        // Iterating backward lets RemoveAt drop finished enemies without skipping the next one.
        for (int i = runningEnemies.Count - 1; i >= 0; i--)
        {
            Transform enemy = runningEnemies[i].transform;
            Vector3 toEnd = runToPosition - enemy.position;
            // An enemy within one frame's step of the end is removed rather than moved past it; at
            // 60 frames a second that step is 0.05.
            if (toEnd.magnitude <= RUN_SPEED * Time.deltaTime)
            {
                Destroy(enemy.gameObject);
                runningEnemies.RemoveAt(i);
            }
            else
            {
                enemy.position += toEnd.normalized * (RUN_SPEED * Time.deltaTime);
            }
        }
    }
}
