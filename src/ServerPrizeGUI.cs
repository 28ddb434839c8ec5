using UnityEngine;

public class ServerPrizeGUI : MonoBehaviour
{
}
