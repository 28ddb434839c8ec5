/*
 * Combat feedback variant carrying a set of combo objects; its OnShow hook does nothing.
 */
using UnityEngine;

public class CombatComboFeedback : CombatFeedback
{
    public GUI3DObject[] comboObjects;

    protected override void OnShow(WorldObject worldObjectDamaged, WorldObject damager, GameObject goDamaged)
    {
    }
}
