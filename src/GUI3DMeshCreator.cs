/*
 * Static mesh-building entry points for GUI3D objects. RefreshMaterial comes in two forms, one
 * taking a group and skin name and one taking a skin object, and RefreshUVs refreshes the UVs.
 * Private helpers cover vertices, triangles (frame or single object), the material, and the
 * texture offset and size.
 */
using UnityEngine;

public class GUI3DMeshCreator
{
    static public void RefreshMaterial(ref GUI3DObjectData objectData, string group, string skinName,
        bool invertHorizontalUV, bool duplicateMaterial, bool middleNonAlphaMaterial, bool nonAlphaMaterial, bool isVolatile, bool isPopup)
    {
    }

    /// <summary>
    /// Takes the same flags as the group and skin-name form but receives the skin itself.
    /// </summary>
    static public void RefreshMaterial(ref GUI3DObjectData objectData, GUI3DSkin skin,
        bool invertHorizontalUV, bool duplicateMaterial, bool middleNonAlphaMaterial, bool nonAlphaMaterial, bool isVolatile, bool isPopup) {}

    static private void SetVertexes(ref GUI3DObjectData objectData)
    {
    }

    static private void SetTriangles(ref GUI3DObjectData objectData, bool middleNonAlphaMaterial, bool nonAlphaMaterial)
    {
    }

    static private void SetTrianglesFrame(ref GUI3DObjectData objectData, bool middleNonAlphaMaterial, bool nonAlphaMaterial)
    {
    }

    static private void SetTrianglesObject(ref GUI3DObjectData objectData, bool middleNonAlphaMaterial, bool nonAlphaMaterial)
    {
    }

    static private void SetMaterial(ref GUI3DObjectData objectData, bool duplicateMaterial, bool middleNonAlphaMaterial, bool nonAlphaMaterial, bool isVolatile, bool isPopup)
    {
    }

    static private void SetTexOffsetAndSize(ref GUI3DObjectData objectData)
    {
    }

	static public void RefreshUVs(ref GUI3DObjectData objectData, bool invertHorizontalUV)
	{
	}
}
