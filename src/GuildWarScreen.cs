/*
 * Guild war screen, refreshed through UpdateState on GUI init and then once a second from Update.
 * UpdateState does nothing while the player's guild has no active war. A refresh shows the war
 * state and time left, both logos, and a button and hall per opponent; in the War state it adds
 * attack and defeat counts. Buttons are rebuilt only when the opponent count changes, and the
 * camera's scroll range follows that count. The opponent guild is cached in a static field and
 * read again only when the opponent id changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildWarScreen : MonoBehaviour
{
    public const string GUI_NAME = "GuildWar";

    public GUI3DText battleStateText;
    public GUI3DText battleStateTimeText;
    public GameObject attacksDoneContainer;
    public GUI3DText attacksDoneText;
    public Transform membersContainer;
    public GUI3DPanel membersPanel;
    public GameObject warBattleStateContainer;
    public GUI3DText warBattlesCountText;
    public GUI3DProgressBar warBattlesProgress;
    public GuildLogoGUI playerLogo;
    public GuildLogoGUI opponentLogo;
    public GameObject memberButtonPrefab;
    public Camera membersHohCamera;
    public GUI3DButton warProgressButton;
    public GuildWarCamera warCamera;

    private List<GuildWarHoH> membersHohs;
    private GuildWarMemberButton[] membersButtons;
    /// <summary>
    /// Scroll limits as set in the scene, kept so maxScroll is recomputed from them and not from an
    /// already scaled value.
    /// </summary>
    private float warCameraStartingMinScroll;
    private float warCameraStartingMaxScroll;
    private float nextUpdateTime;
    private GUI3D gui3d;

    /// <summary>
    /// Static, so the last opponent read survives closing and reopening the screen and is not
    /// requested again for the same opponent.
    /// </summary>
    private static GuildData opponentGuild;
    private static Comparison<GuildWarHoH> hohComparison;

    public void Awake()
    {
        warProgressButton.AddEventListener<GUI3DOnReleaseEvent>(OnWarProgressButtonClick);
        // Orders halls by GameObject name with ordinal comparison, so hall i goes with opponent i;
        // ordinal order compares character codes, so a name ending in 10 comes before one ending
        // in 2.
        hohComparison = (a, b) => string.CompareOrdinal(a.name, b.name);
        membersHohs = new List<GuildWarHoH>(GetComponentsInChildren<GuildWarHoH>(true));
        membersHohs.Sort(hohComparison);
        // Empty at start, so the first refresh with any opponents builds the buttons.
        membersButtons = new GuildWarMemberButton[0];
        warCameraStartingMinScroll = warCamera.minScroll;
        warCameraStartingMaxScroll = warCamera.maxScroll;
    }

    private void OnGui3dInit(GUI3D g)
    {
        gui3d = g;
        UpdateState();
    }

    private void InitHohAndButtons()
    {
        // A button per opponent member, each over its hall, which shows whether it was defeated.
        GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
        List<GuildWarMemberData> opponents = guild.ActiveWarData.Members(guild.Id, false);
        // Rebuilding only on a count change keeps the buttons across the once-a-second refresh;
        // their data is still applied again below.
        if (membersButtons.Length != opponents.Count)
        {
            foreach (GuildWarMemberButton button in membersButtons)
            {
                // Each old button leaves the camera's list before it is destroyed.
                warCamera.RemoveButtonToDisableOnScroll(button.button);
                Destroy(button.gameObject);
            }
            membersButtons = new GuildWarMemberButton[opponents.Count];
            for (int i = 0; i < opponents.Count; i++)
            {
                GameObject buttonObject = Instantiate(memberButtonPrefab);
                buttonObject.transform.SetParent(membersContainer);
                buttonObject.SetActive(true);
                membersButtons[i] = buttonObject.GetComponent<GuildWarMemberButton>();
                warCamera.AddButtonToDisableOnScroll(membersButtons[i].button);
            }
            // Maximum scroll scales with opponents per hall and never drops below the starting
            // minimum: with a starting maxScroll of 40, 10 halls and 5 opponents, it becomes 20.
            warCamera.maxScroll = Mathf.Max(warCameraStartingMinScroll, warCameraStartingMaxScroll * opponents.Count / Mathf.Max(1, membersHohs.Count));
        }
        for (int i = 0; i < opponents.Count; i++)
            membersButtons[i].Init(opponents[i], OnMemberButtonClicked);
        // Halls beyond the opponent count are hidden; opponents beyond the hall count get a button
        // but no hall.
        for (int i = 0; i < membersHohs.Count; i++)
        {
            if (i < opponents.Count)
                membersHohs[i].Show(opponents[i].DefeatedByPlayerId != null);
            else
                membersHohs[i].Hide();
        }
    }

    private void UpdateState()
    {
        GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
        // With no guild or no active war, the screen stays as last drawn.
        GuildWarData war = (guild != null) ? guild.ActiveWarData : null;
        if (war == null)
            return;
        battleStateText.Text = war.State.ToString();
        playerLogo.SetLogo(guild.Logo);
        InitHohAndButtons();
        UpdateOpponentData();
        // Attack and defeat counts show only during the War state.
        if (war.State == GuildWarState.War)
            ShowBattleData();
        else
            HideBattleData();
        UpdateTimer();
    }

    private void UpdateOpponentData()
    {
        GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
        string opponentId = guild.ActiveWarData.OpponentGuildId(guild.Id);
        opponentLogo.gameObject.SetActive(opponentId != null);
        // Requests the opponent only when its id differs from the cached guild's, so the refresh
        // does not read it every second.
        if (opponentId != null && (opponentGuild == null || opponentGuild.Id != opponentId))
            GameServer.Instance.ReadGuild(opponentId, OnOpponentGuildDataRead);
    }

    private void OnOpponentGuildDataRead(bool res, GuildData opponentGuild)
    {
        // A failed read leaves the cache unchanged, so the next refresh requests it again.
        if (res)
        {
            GuildWarScreen.opponentGuild = opponentGuild;
            opponentLogo.SetLogo(opponentGuild.Logo);
        }
    }

    private void ShowBattleData()
    {
        // The player's attacks, and the opponents its guild has defeated.
        PlayerData player = GameManager.Instance.LoginData.playerData;
        GuildWarData war = player.GuildData.ActiveWarData;
        GuildWarMemberData member = war.Members(player.GuildId, true).Find(m => m.PlayerId == player.PlayerId);
        List<GuildWarMemberData> opponents = war.Members(player.GuildId, false);
        // Counts opponents with a DefeatedByPlayerId, whichever member defeated them.
        int defeated = opponents.FindAll(m => m.DefeatedByPlayerId != null).Count;
        attacksDoneContainer.SetActive(member != null);
        // A player not found among the guild's war members gets the container hidden and the text
        // 0 out of MAX_ATTACKS.
        attacksDoneText.Text = ((member != null) ? member.BattleResults.Count : 0) + "/" + GuildWarMemberData.MAX_ATTACKS;
        warBattleStateContainer.SetActive(true);
        warBattlesCountText.Text = defeated + "/" + opponents.Count;
        // Zero opponents gives 0 instead of dividing by zero; 3 of 12 defeated gives 0.25.
        warBattlesProgress.Progress = (opponents.Count > 0) ? (float)defeated / opponents.Count : 0;
    }

    private void HideBattleData()
    {
        attacksDoneContainer.SetActive(false);
        warBattleStateContainer.SetActive(false);
    }

    private void OnMemberButtonClicked(GuildWarMemberData warMemberData)
    {
        GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
        // Member buttons lead to opponent selection only during the War state; in other states the
        // click does nothing.
        if (guild.ActiveWarData.State == GuildWarState.War)
        {
            GuildSelectOpponentScreen.SetGuildWarMembers(guild.ActiveWarData.Members(guild.Id, false), warMemberData);
            GUI3DManager.Instance.ExecuteTransition("ShowGuildSelectOpponent");
        }
    }

    private void UpdateTimer()
    {
        GuildWarData war = GameManager.Instance.LoginData.playerData.GuildData.ActiveWarData;
        // Seconds left until the state ends, floored at 0 and shown as a TimeSpan: 3725 seconds
        // shows 01:02:05.
        battleStateTimeText.Text = TimeSpan.FromSeconds(Mathf.Max(0, war.StateEndTime - GameServer.Instance.ServerTime)).ToString();
    }

    public void Update()
    {
        if (Time.time >= nextUpdateTime)
        {
            // The next refresh is one second later on Time.time, which is scaled, so a zero
            // timeScale also stops the refresh.
            nextUpdateTime = Time.time + 1.0f;
            UpdateState();
        }
    }

    private void OnWarProgressButtonClick(GUI3DOnReleaseEvent evt)
    {
        GUI3DPopupManager.Instance.ShowPopup(GuildWarProgressPopup.POPUP_NAME, null);
    }
}
