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
