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
    }

    private void OnButtonClick(GUI3DOnReleaseEvent evt)
    {
    }

    public void Init(GuildWarMemberData memberData, Action<GuildWarMemberData> memberClickedCallback)
    {
    }

    public void EnableButtons()
    {
    }

    public void DisableButtons()
    {
    }
}
