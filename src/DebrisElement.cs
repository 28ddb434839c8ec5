using UnityEngine;

public class DebrisElement : MonoBehaviour
{
}
