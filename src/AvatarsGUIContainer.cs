using UnityEngine;

public class AvatarsGUIContainer : MonoBehaviour
{
}
