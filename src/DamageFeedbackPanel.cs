/*
 * Singleton that hands out pooled CombatFeedback objects for damage numbers, text, skill names and
 * combos, and tracks every active one in currentFeedbacks until it expires or is reset. The
 * damage, critical, text and skill pools all hold copies of one prefab; the combo pool has its own
 * prefab. A feedback removes itself by calling RemoveFeedback when its duration ends. Initialize
 * must have run before any Show call, as it loads the prefabs and creates the pools.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageFeedbackPanel : MonoBehaviorSingletonGUI3D<DamageFeedbackPanel>
{
    private const string FEEDBACK_PREFAB = "GUI/HUD/CombatFeedback";
    private const string COMBO_FEEDBACK_PREFAB = "GUI/HUD/CombatComboFeedback";

    private Pool damagePool;
    private Pool criticalPool;
    private Pool textPool;
    private Pool skillPool;
    private Pool comboPool;
    private List<CombatFeedback> currentFeedbacks;

    protected override void Initialize()
    {
        GameObject feedbackPrefab = Resources.Load<GameObject>(FEEDBACK_PREFAB);
        damagePool = new Pool(feedbackPrefab, transform);
        criticalPool = new Pool(feedbackPrefab, transform);
        textPool = new Pool(feedbackPrefab, transform);
        skillPool = new Pool(feedbackPrefab, transform);
        comboPool = new Pool(Resources.Load<GameObject>(COMBO_FEEDBACK_PREFAB), transform);
        currentFeedbacks = new List<CombatFeedback>();
    }

    public void ShowComboFeedback(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged)
    {
        // Combo feedback gets an empty text; its look comes from the combo prefab.
        ShowGenericFeedback(comboPool, worldObjectDamaged, damager, goDamaged, "");
    }

    private void ShowGenericFeedback(Pool pool, WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, string text)
    {
        CombatFeedback feedback = pool.Retrieve().GetComponent<CombatFeedback>();
        // Generic feedback shows at scale 1 in yellow.
        feedback.Show(worldObjectDamaged, damager, goDamaged, text, 1, Color.yellow);
        currentFeedbacks.Add(feedback);
    }

    public void ShowSkillNameFeedback(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, string text)
    {
        ShowGenericFeedback(skillPool, worldObjectDamaged, damager, goDamaged, text);
    }

    public void ShowTextFeedback(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, string text)
    {
        ShowGenericFeedback(textPool, worldObjectDamaged, damager, goDamaged, text);
    }

    public void ShowFeedback(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged, DamageInfo damage, float scaleMultiplier = 1f)
    {
        // Critical hits draw from the critical pool, others from the damage pool; both hold copies
        // of the same prefab.
        CombatFeedback feedback = (damage.critical ? criticalPool : damagePool).Retrieve().GetComponent<CombatFeedback>();
        feedback.Show(worldObjectDamaged, damager, goDamaged, damage, scaleMultiplier);
        currentFeedbacks.Add(feedback);
    }

    public void ResetFeedbacks()
    {
        // Copied to an array because RemoveFeedback removes from the list during the loop.
        foreach (CombatFeedback feedback in currentFeedbacks.ToArray())
        {
            RemoveFeedback(feedback);
        }
    }

    /// <summary>
    /// An object not in the list leaves the list as it is, since List.Remove then returns false,
    /// but it is still returned to a pool.
    /// </summary>
    public void RemoveFeedback(CombatFeedback combatFeedback)
    {
        // The pools but the combo one share a prefab, so any of them takes a feedback back.
        currentFeedbacks.Remove(combatFeedback);
        (combatFeedback is CombatComboFeedback ? comboPool : damagePool).Return(combatFeedback.gameObject);
    }

    public void PreCreate()
    {
    }
}
