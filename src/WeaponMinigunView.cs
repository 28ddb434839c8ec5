using UnityEngine;

/// <summary>
/// Vista de un Minigun (Weapon).
/// </summary>
public class WeaponMinigunView : WeaponView
{
	public Transform barrel;
	public float rotationSpeed;
	
	private float currentRotationSpeed;
	private float currentRotation;
	
	protected override void OnUpdate()
	{
		// The barrel turns only while speed is above zero; the speed winds up and down whatever it is.
		if (currentRotationSpeed > 0)
		{
			currentRotation += (currentRotationSpeed * Time.deltaTime);
			// Keeps the angle under 360 with a single subtraction; for example, 350 plus 20 gives
			// 370, which becomes 10.
			if (currentRotation > 360)
				currentRotation -= 360;
			barrel.localEulerAngles = new Vector3(0, 0, currentRotation);
		}
			
		if (weapon.weaponAnimation == WeaponMeleeAnimation.ATTACK_WAIT)
		{
			// Winds down at the full rotationSpeed per second but winds up at half that; with
			// rotationSpeed 720 it slows by 720 and speeds up by 360 per second.
			currentRotationSpeed -= rotationSpeed * Time.deltaTime;
			// Stops at zero, so a long wait doesn't delay the next spin-up.
			if (currentRotationSpeed < 0)
			{
				currentRotationSpeed = 0;
			}
		}
		else
		{
			currentRotationSpeed += rotationSpeed / 2f * Time.deltaTime;
			// Caps the speed at rotationSpeed.
			if (currentRotationSpeed > rotationSpeed)
			{
				currentRotationSpeed = rotationSpeed;
			}
		}
	}
}
