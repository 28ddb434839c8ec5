using System.Collections.Generic;
using UnityEngine;

public class HeroHealthPanel : SimulationGUIObject
{
    /// <summary>
    /// Both pre-create counts are zero, so any loop bounded by them runs no iterations.
    /// </summary>
    private const int PRECREATE_PLAYER_BARS = 0;
    private const int PRECREATE_ENEMY_BARS = 0;

    public GameObject playerHealthBarPrefab;
    public GameObject enemyHealthBarPrefab;

    private List<HeroHealthProgressBar> playerBars;
    private int playerBarsIndex;
    private List<HeroHealthProgressBar> enemyBars;
    private int enemyBarsIndex;
    /// <summary>
    /// Dictionary keyed by Avatar, so each avatar can map to at most one bar.
    /// </summary>
    private Dictionary<Avatar, HeroHealthProgressBar> avatarsInitialized;
    private float time;

    protected override void OnSimulationCreated()
    {
    }

    private void AddHealthBars()
    {
    }

    protected override void OnSimulationDestroyed()
    {
    }

    public void Update()
    {
    }

    public void PreCreate()
    {
    }
}
