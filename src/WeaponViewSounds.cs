/*
 * Holds a weapon view's four attack sounds: normal and critical for ranged attacks, and the same
 * pair for melee attacks. Awake copies each assigned sound's effect asset id into its reference
 * source id. PreLoadAssets hands all four sounds to the sound controller's pool setup.
 */
using UnityEngine;

public class WeaponViewSounds : MonoBehaviour
{
	public SoundPropDynamic attackNormalSound;
	public SoundPropDynamic attackCriticalSound;

	public SoundPropDynamic attackMeleeNormalSound;
	public SoundPropDynamic attackMeleeCriticalSound;

        public void Awake()
        {
                // Unassigned sounds are skipped, so a weapon may set only the sounds it uses.
                if(attackNormalSound != null)
                {
                        attackNormalSound.referenceSoundSourceAssetId = attackNormalSound.SoundEffectAssetId;
                }

                if(attackCriticalSound != null)
                {
                        attackCriticalSound.referenceSoundSourceAssetId = attackCriticalSound.SoundEffectAssetId;
                }

                if(attackMeleeNormalSound != null)
                {
                        attackMeleeNormalSound.referenceSoundSourceAssetId = attackMeleeNormalSound.SoundEffectAssetId;
                }

                if(attackMeleeCriticalSound != null)
                {
                        attackMeleeCriticalSound.referenceSoundSourceAssetId = attackMeleeCriticalSound.SoundEffectAssetId;
                }
        }

	public void PreLoadAssets()
	{
		// WeaponView.PreLoadAssets calls this when the view has a sounds component.
		SoundController.GetInstance().AddSoundPropToPoolInit(attackNormalSound);
		SoundController.GetInstance().AddSoundPropToPoolInit(attackCriticalSound);
		SoundController.GetInstance().AddSoundPropToPoolInit(attackMeleeNormalSound);
		SoundController.GetInstance().AddSoundPropToPoolInit(attackMeleeCriticalSound);
      }
}
