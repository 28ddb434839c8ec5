using UnityEngine;

public class ExtendablePool<T> where T : MonoBehaviour, PoolableObject<T>
{
}
