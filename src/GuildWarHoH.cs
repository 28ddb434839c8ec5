using UnityEngine;

public class GuildWarHoH : MonoBehaviour
{
    public GameObject normal;
    public GameObject destroyed;

    public void Show(bool defeated)
    {
    }

    public void Hide()
    {
    }
}
