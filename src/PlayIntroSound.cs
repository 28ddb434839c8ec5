/*
 * Starts the intro theme through the sound controller each time the object is enabled.
 */
using UnityEngine;

public class PlayIntroSound : MonoBehaviour
{
    public void OnEnable()
    {
        SoundController.GetInstance().PlaySound(SndIdGame.SND_MUSIC_INTRO_THEME);
    }
}
