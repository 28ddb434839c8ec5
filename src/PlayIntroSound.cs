using UnityEngine;

public class PlayIntroSound : MonoBehaviour
{
    public void OnEnable()
    {
    }
}
