/*
 * Adds frame time each Update and destroys itself and its game object past lifeTime, or at once
 * when lifeTime is zero.
 */
using UnityEngine;

public class Particle : MonoBehaviour
{
	public float lifeTime;
	float time;
	Transform trans;
	
	public void Awake()
	{
		trans = transform;
	}

	public void Update()
	{
		if (lifeTime == 0)
		{
			Destroy(this);
			Destroy(gameObject);
			return ;
		}
		
		if (time > lifeTime)
		{
			Destroy(this);
			Destroy(gameObject);
			return ;
		}				
		
		time += Time.deltaTime;
	}	
}
