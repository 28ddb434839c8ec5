/*
 * Observer told when a pooled object is retrieved or returned; T must be a MonoBehaviour that
 * itself implements PoolableObject<T>.
 */
using UnityEngine;

public interface PoolListener<T> where T : MonoBehaviour, PoolableObject<T>
{
	void OnObjectRetrieved(PoolableObject<T> obj);
	void OnObjectReturned(PoolableObject<T> obj);
}
