using UnityEngine;

/// <summary>
/// A piece of debris, pooled by the DebrisManager: thrown out, then back in the pool after its life time.
/// </summary>
public class DebrisElement : MonoBehaviour
{
	public float lifeTime;

	private float endTime;

	public void Explode(Vector3 position, Vector3 velocity)
	{
		gameObject.SetActive(true);
		transform.position = position;
		GetComponent<Rigidbody>().velocity = velocity;
		endTime = Time.time + lifeTime;
	}

	public void Update()
	{
		if (Time.time > endTime)
		{
			gameObject.SetActive(false);
		}
	}
}
