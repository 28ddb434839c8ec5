/*
 * Holds an atlas's texture names, four material variants (plain, popup, no-alpha, popup no-alpha),
 * the atlas texture, a volatile flag and a name.
 */
using UnityEngine;

public class GUI3DAtlas
{
	public string[] TexNames;

	public Material Material;
	public Material PopupMaterial;
	public Material NoAlphaMaterial;
	public Material PopupNoAlphaMaterial;

	public Texture2D Texture;

	public bool Volatile;

	public string AtlasName;

	public void SaveCoords(string texName)
	{
		
	}

	public void LoadCoords(string texName)
	{
		
	}

	public void LoadTexture()
	{
			
	}


}
