/*
 * Contract for pooled MonoBehaviours: OnRetrieve receives an ExtendablePool<T>, while OnReturn
 * takes no arguments.
 */
using UnityEngine;

public interface PoolableObject<T> where T : MonoBehaviour, PoolableObject<T>
{
	void OnRetrieve(ExtendablePool<T> pool);
	void OnReturn();
}
