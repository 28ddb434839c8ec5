using UnityEngine;

public class FortressTopBarResource : MonoBehaviour
{
}
