/*
 * State for packing textures into an atlas: the atlas itself, a node tree of rectangles, images
 * and child nodes, and sorting of textures by size.
 */
using System;



public class GUI3DAtlasCreator
{
	private GUI3DAtlas atlas;

    private class Node
    {
        public Node[] child;
        public UnityEngine.Rect rc;
        public UnityEngine.Texture2D Image;
    }


    // sort texs
    private void OrderTexturesBySize(UnityEngine.Object[] texs)
    {
	}

    private void OrderTexturesBySize(UnityEngine.Object[] texs, int lo, int hi)
    {
    }

    Node TextureTree;

}
