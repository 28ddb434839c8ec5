/*
 * A serializable list of renderers that Unity can store as a field of another component.
 */
using UnityEngine;

using System.Collections.Generic;

[System.Serializable]
public class IslandRenderers
{
    public List<Renderer> renderers;
}
