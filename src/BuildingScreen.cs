using UnityEngine;

public class BuildingScreen : MonoBehaviour
{
	public virtual void Awake()
	{
	}

	protected virtual void OnGui3dInit(GUI3D g)
	{
	}

	public virtual void Update()
	{
	}
}
