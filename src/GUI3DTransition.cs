using UnityEngine;

public abstract class GUI3DTransition : MonoBehaviour
{
	protected virtual void Awake()
	{
	}

	protected virtual void OnEnable()
	{
	}

	public void StartTransition()
	{
	}

	protected virtual void OnResetTransition()
	{
	}

	protected virtual void OnStartTransition()
	{
	}

	protected virtual void OnStopTransition()
	{
	}

	protected virtual void OnUpdate()
	{
	}
}
