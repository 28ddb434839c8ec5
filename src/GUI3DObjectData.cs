/*
 * Holds a GUI3D skin, two materials and a mesh, all null by default.
 */
using UnityEngine;

public class GUI3DObjectData
{
	public GUI3DSkin Skin = null;
	public Material ImageMaterial = null;
	public Material NonAlphaImageMaterial = null;
	public Mesh Mesh = null;

}
