using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton through MonoBehaviorSingletonGUI3D; one pool per feedback kind keeps each kind's
/// objects separate.
/// </summary>
public class DamageFeedbackPanel : MonoBehaviorSingletonGUI3D<DamageFeedbackPanel>
{
    private Pool damagePool;
    private Pool criticalPool;
    private Pool textPool;
    private Pool skillPool;
    private Pool comboPool;
    private List<CombatFeedback> currentFeedbacks;

    protected override void Initialize()
    {
    }

    public void ShowComboFeedback(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged)
    {
    }

    private void ShowGenericFeedback(Pool pool, WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, string text)
    {
    }

    public void ShowSkillNameFeedback(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, string text)
    {
    }

    public void ShowTextFeedback(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, string text)
    {
    }

    /// <summary>
    /// scaleMultiplier defaults to 1, matching CombatFeedback.Show.
    /// </summary>
    public void ShowFeedback(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, DamageInfo damage, float scaleMultiplier = 1f)
    {
    }

    public void ResetFeedbacks()
    {
    }

    public void RemoveFeedback(CombatFeedback combatFeedback)
    {
    }

    public void PreCreate()
    {
    }
}
