/*
 * A SkillGUI subtype that adds a method taking an arrow target id.
 */
using UnityEngine;


public class ResultScreenSkillGUI : SkillGUI
{
    public void UpdateArrowTargetId(string targetId)
    {
    }
}
