/*
 * Map button for one opponent guild member. Init shows the name, whether the member was defeated
 * and its honor points, and stores the data and a callback that a release calls with that data.
 * Init must run before the button is pressed, since the callback is set only there.
 */
using System;
using UnityEngine;

public class GuildWarMemberButton : GUI3DObject
{
    public GUI3DText playerName;
    public GUI3DText wonText;
    public GUI3DText lostText;
    public GameObject difficultyContainer;
    public GUI3DText[] difficultyTexts;
    public GUI3DButton button;
    public UpdateGUIPositionFromGO updateGuiPositionFromGo;

    private GuildWarMemberData memberData;
    private Action<GuildWarMemberData> memberClickedCallback;

    protected override void Awake()
    {
        base.Awake();
        button.AddEventListener<GUI3DOnReleaseEvent>(OnButtonClick);
    }

    private void OnButtonClick(GUI3DOnReleaseEvent evt)
    {
        memberClickedCallback(memberData);
    }

    public void Init(GuildWarMemberData memberData, Action<GuildWarMemberData> memberClickedCallback)
    {
        this.memberData = memberData;
        this.memberClickedCallback = memberClickedCallback;
        playerName.Text = memberData.Name;
        // A member with a DefeatedByPlayerId shows the won text and one without shows lost, so
        // exactly one of the two is active.
        wonText.gameObject.SetActive(memberData.DefeatedByPlayerId != null);
        lostText.gameObject.SetActive(memberData.DefeatedByPlayerId == null);
        // Only the first difficulty text is written.
        difficultyTexts[0].Text = memberData.HonorPoints.ToString();
    }

    public void EnableButtons()
    {
        button.SetEnable(true);
    }

    public void DisableButtons()
    {
        button.SetEnable(false);
    }
}
