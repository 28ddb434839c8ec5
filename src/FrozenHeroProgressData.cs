using System.Collections.Generic;
using System.Xml.XPath;

/// <summary>
/// One entry per map node; SetEndTime and SetFinished address nodes by id.
/// </summary>
public class FrozenHeroProgressData
{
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
	
    public void SetFinished(string mapNodeId)
    {
    }
	
    public void SetEndTime(string mapNodeId, int endTime)
    {
    }

    public void Clear()
    {
    }
}
