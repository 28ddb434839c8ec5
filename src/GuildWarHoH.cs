/*
 * Hall on the war map for one opponent member, showing its destroyed model when defeated and its
 * normal one otherwise; Hide deactivates it.
 */
using UnityEngine;

public class GuildWarHoH : MonoBehaviour
{
    public GameObject normal;
    public GameObject destroyed;

    public void Show(bool defeated)
    {
        gameObject.SetActive(true);
        normal.SetActive(!defeated);
        destroyed.SetActive(defeated);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
