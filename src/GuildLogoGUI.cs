using UnityEngine;

public class GuildLogoGUI : MonoBehaviour
{
}
