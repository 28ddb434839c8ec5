/*
 * Keeps a health bar over every avatar of the current battle, from the player or enemy prefab by
 * team. Bars sit in two lists that grow as needed and are reused across battles. A per-team index
 * counts the bars taken, and avatarsInitialized maps each avatar to its bar so none gets two. On
 * destroy every bar is hidden and both indexes go back to zero; PreCreate creates the lists on the
 * first simulation.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroHealthPanel : SimulationGUIObject
{
    private const int PRECREATE_PLAYER_BARS = 0;
    private const int PRECREATE_ENEMY_BARS = 0;

    public GameObject playerHealthBarPrefab;
    public GameObject enemyHealthBarPrefab;

    private List<HeroHealthProgressBar> playerBars;
    /// <summary>
    /// Player bars in use this battle; those at this index and above are free.
    /// </summary>
    private int playerBarsIndex;
    private List<HeroHealthProgressBar> enemyBars;
    private int enemyBarsIndex;
    private Dictionary<Avatar, HeroHealthProgressBar> avatarsInitialized;
    private float time;

    protected override void OnSimulationCreated()
    {
        // The dictionary stays null until the first battle, which shows that PreCreate has not yet
        // run.
        if (avatarsInitialized == null)
        {
            PreCreate();
        }
        AddHealthBars();
    }

    private void AddHealthBars()
    {
        // Every avatar not yet shown gets a bar of its team's kind, reusing the bars of former battles.
        foreach (Avatar avatar in SimulationView.Instance.BattleSimulation.Simulation.GetManager<AvatarsManager>().Avatars)
        {
            if (avatarsInitialized.ContainsKey(avatar))
            {
                continue;
            }
            bool player = avatar.Team == AvatarTeam.Player;
            List<HeroHealthProgressBar> bars = player ? playerBars : enemyBars;
            int index = player ? playerBarsIndex++ : enemyBarsIndex++;
            // Lists grow one bar at a time: with 2 player bars kept from earlier battles, the
            // third player avatar instantiates a new one.
            if (index == bars.Count)
            {
                GameObject bar = Instantiate(player ? playerHealthBarPrefab : enemyHealthBarPrefab);
                bar.transform.SetParent(transform);
                bars.Add(bar.GetComponent<HeroHealthProgressBar>());
            }
            bars[index].Show(avatar, SimulationView.Instance);
            // Mapped so the once-a-second pass skips this avatar.
            avatarsInitialized[avatar] = bars[index];
        }
    }

    protected override void OnSimulationDestroyed()
    {
        foreach (HeroHealthProgressBar bar in avatarsInitialized.Values)
        {
            bar.Hide();
        }
        avatarsInitialized.Clear();
        playerBarsIndex = 0;
        enemyBarsIndex = 0;
    }

    public void Update()
    {
        // Avatars that join the battle later get their bars within a second.
        time += Time.deltaTime;
        // Waits until a pass has added a bar, so an empty battle gets no rescans, and rescans stop
        // once destroy clears the map.
        if (time >= 1 && avatarsInitialized != null && avatarsInitialized.Count > 0)
        {
            time = 0;
            AddHealthBars();
        }
    }

    public void PreCreate()
    {
        // Zero initial capacity; a bar is instantiated only when an avatar needs one.
        playerBars = new List<HeroHealthProgressBar>(PRECREATE_PLAYER_BARS);
        enemyBars = new List<HeroHealthProgressBar>(PRECREATE_ENEMY_BARS);
        avatarsInitialized = new Dictionary<Avatar, HeroHealthProgressBar>();
    }
}
