/*
 * Boost icon for the battle HUD that, after the base Init, shows the stat background and hides the
 * silhouette; Hide only calls the base.
 */
using System;

public class HudBoostGUI : BoostGUI
{
    public GUI3DObject bgStat;
    public GUI3DObject silhouette;

    public override void Init(BoostEntry boostEntry, Action<BoostEntry> boostClickedCallback)
    {
        base.Init(boostEntry, boostClickedCallback);
        bgStat.SetVisible(true);
        silhouette.SetVisible(false);
    }

    public override void Hide()
    {
        base.Hide();
    }
}
