using UnityEngine;

public class GUI3DPopup : MonoBehaviour
{
}
