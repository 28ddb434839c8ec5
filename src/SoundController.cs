using UnityEngine;

/// <summary>
/// Plays the game's sounds by id or by sound prop; this build has no audio, so it stays silent.
/// </summary>
public class SoundController : MonoBehaviour
{
	private static SoundController instance;

	public static SoundController GetInstance()
	{
		if (instance == null)
		{
			instance = new GameObject("SoundController").AddComponent<SoundController>();
		}
		return instance;
	}

	public void PlayPoolableSound(SoundPropDynamic sound, AudioSource source, bool loop, bool oneShot, PoolableSoundType type, bool ignorePause)
	{
	}

	public void AddSoundPropToPoolInit(SoundPropDynamic sound)
	{
	}

	public void PlaySound(SndIdGame id)
	{
	}
}
