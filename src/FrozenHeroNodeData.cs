/*
 * End time of a frozen hero at one map node, keyed by the node's id.
 */
using System.Xml.XPath;
using UnityEngine;

public class FrozenHeroNodeData
{
    public string MapNodeId;
    public int EndTime;
}
