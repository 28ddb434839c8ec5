/*
 * An AvatarGUI subtype that adds nothing of its own to the base class.
 */
using UnityEngine;


public class RechargeHeroesAvatarGUI : AvatarGUI
{
}
