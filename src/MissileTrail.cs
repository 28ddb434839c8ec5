/*
 * MonoBehaviour with no members, so it adds no behaviour to its object.
 */
using UnityEngine;

public class MissileTrail : MonoBehaviour
{
}
