/*
 * Builds the battle's row of hero portraits when a simulation is created and returns them to the
 * pool when it is destroyed. Portraits come from a Pool of the Resources prefab named by poolName,
 * one per deploy slot, laid out left to right from startX. The static selectedAvatar is shared
 * state: AvatarPortraitButton reads and writes it, and this panel clears it when a simulation is
 * created and when disabled, so no hero from an earlier battle stays selected.
 */
using System.Collections.Generic;
using UnityEngine;

public class AvatarPortraitsPanel : SimulationGUIObject
{
    public static int[] AVATAR_INDICES_ODD;
    public static int[] AVATAR_INDICES_EVEN = null;
    /// <summary>
    /// The hero whose portrait was selected last; the camera and the skill target markers follow it.
    /// </summary>
    public static Avatar selectedAvatar;

    public string poolName;
    public int startY;
    public int startX;
    public int buttonWidth;
    public GUI3DPanel panel;
    public GameObject background;
    public GameObject backgroundPortraits;

    private AvatarPortrait[] portraits;
    private Pool pool;
    private bool visible;
    private BattleData visibleBattleData;

    public override void Awake()
    {
        base.Awake();
        pool = new Pool(Resources.Load<GameObject>(poolName), panel.transform);
        // Sized to SquadData.MAX_DEPLOY_HEROES slots, however many heroes the battle has.
        portraits = new AvatarPortrait[SquadData.MAX_DEPLOY_HEROES];
    }

    private void AddPortraitButtons()
    {
        // A portrait a deploy slot, the player's heroes in their order; the slots left show empty.
        List<Avatar> heroes = SimulationView.Instance.BattleSimulation.Simulation.GetManager<AvatarsManager>().Avatars.FindAll(avatar => avatar.Team == AvatarTeam.Player);
        for (int i = 0; i < portraits.Length; i++)
        {
            portraits[i] = pool.Retrieve().GetComponent<AvatarPortrait>();
            // With startX 100 and buttonWidth 80, slot 2 sits at x 260.
            portraits[i].transform.localPosition = new Vector3(startX + i * buttonWidth, startY, 0);
            // Set before Init, because AvatarPortrait passes it on as the shortcut order.
            portraits[i].order = i;
            if (i < heroes.Count)
            {
                portraits[i].Init(heroes[i]);
            }
            else
            {
                // A forced hide, so the skill button drops any avatar from an earlier use of the
                // pooled object; the empty slot shows, the lock does not.
                portraits[i].Hide(true, true, false);
            }
        }
    }

    protected override void OnSimulationCreated()
    {
        // Cleared first so no selection carries over from an earlier battle.
        selectedAvatar = null;
        visibleBattleData = GameManager.Instance.BattleData;
        AddPortraitButtons();
        ShowPortraits();
    }

    protected override void OnSimulationDestroyed()
    {
        HidePortraits();
        // Every slot was retrieved in AddPortraitButtons, so every one goes back, empty ones
        // included.
        foreach (AvatarPortrait portrait in portraits)
        {
            pool.Return(portrait.gameObject);
        }
    }

    private void ShowPortraits()
    {
        visible = true;
        background.SetActive(true);
        backgroundPortraits.SetActive(true);
    }

    private void HidePortraits()
    {
        visible = false;
        background.SetActive(false);
        backgroundPortraits.SetActive(false);
    }

    public void OnDisable()
    {
        selectedAvatar = null;
    }

    public void Update()
    {
    }

    public void UpdatePortraits()
    {
    }
}
