/*
 * Plays the given game sound id through SoundController.GetInstance().
 */
using UnityEngine;

public class PlaySoundByAnimation : MonoBehaviour
{
	public void PlayGUISound(SndIdGame id)
	{
		SoundController.GetInstance().PlaySound(id);
	}
}
