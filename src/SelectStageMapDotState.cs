/// <summary>
/// Stage map dot states: Locked (0, the default), Next (1) and Active (2).
/// </summary>
public enum SelectStageMapDotState
{
	Locked,
	Next,
	Active
}
