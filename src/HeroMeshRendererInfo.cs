/*
 * Holds inspector data for a hero's renderer: an ignore flag and a reskin source.
 */
using UnityEngine;

public class HeroMeshRendererInfo : MonoBehaviour
{
	public bool ignore;

	public HeroReskinSource reskinSource;
}
