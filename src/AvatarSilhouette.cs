/*
 * A Unity component holding a model object and its renderer.
 */
using UnityEngine;

public class AvatarSilhouette : MonoBehaviour
{
	public GameObject model = null;
	public Renderer modelRenderer = null;	
}
