/*
 * Empty MonoBehaviour component with no behavior of its own.
 */
using UnityEngine;

public class HudDifficulty : MonoBehaviour
{
}
