/*
 * A Unity component holding an array of transforms.
 */
using UnityEngine;

public class AvatarHitTransforms : MonoBehaviour 
{
	public Transform[] transforms;
}
