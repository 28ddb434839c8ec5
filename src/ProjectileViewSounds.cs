/*
 * Hit sounds for a projectile view. On Awake each sound that is set takes its own effect asset id
 * as its reference id. PreLoadAssets registers both sounds with the sound controller's pool.
 */
using UnityEngine;

public class ProjectileViewSounds : MonoBehaviour
{
	public SoundPropDynamic hitNormalSound;

	public SoundPropDynamic hitCriticalSound;

	public void Awake()
	{
		if (hitNormalSound != null)
		{
			hitNormalSound.referenceSoundSourceAssetId = hitNormalSound.SoundEffectAssetId;
		}
		if (hitCriticalSound != null)
		{
			hitCriticalSound.referenceSoundSourceAssetId = hitCriticalSound.SoundEffectAssetId;
		}
	}

	public void PreLoadAssets()
	{
		SoundController.GetInstance().AddSoundPropToPoolInit(hitNormalSound);
		SoundController.GetInstance().AddSoundPropToPoolInit(hitCriticalSound);
	}
}
