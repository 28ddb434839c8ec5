using System.Collections.Generic;
using System.Xml.XPath;

/// <summary>
/// One entry per map node; SetEndTime and SetFinished address nodes by id.
/// </summary>
public class FrozenHeroProgressData
{
    /// <summary>
    /// The end time of a node whose hero has been released.
    /// </summary>
    public const int FINISHED = 0;

    private List<FrozenHeroNodeData> Progress;

    public FrozenHeroProgressData()
    {
        Progress = new List<FrozenHeroNodeData>();
    }

    /// <summary>
    /// The node whose end time comes first after serverTime; null if none is waiting.
    /// </summary>
    public FrozenHeroNodeData GetNextToEnd(int serverTime)
    {
        FrozenHeroNodeData next = null;
        foreach (FrozenHeroNodeData node in Progress)
        {
            if (node.EndTime > serverTime && (next == null || node.EndTime < next.EndTime))
                next = node;
        }
        return next;
    }
	
    public FrozenHeroNodeData GetNode(string mapNodeId)
    {
        return Progress.Find(node => node.MapNodeId == mapNodeId);
    }

    public void SetFinished(string mapNodeId)
    {
        SetEndTime(mapNodeId, FINISHED);
    }
	
    public void SetEndTime(string mapNodeId, int endTime)
    {
        FrozenHeroNodeData node = GetNode(mapNodeId);
        if (node == null)
        {
            node = new FrozenHeroNodeData();
            node.MapNodeId = mapNodeId;
            Progress.Add(node);
        }
        node.EndTime = endTime;
    }

    public void Clear()
    {
        Progress.Clear();
    }
}
