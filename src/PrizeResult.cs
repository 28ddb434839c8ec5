/*
 * Prize outcome that bundles prize data, a list of heroes and a source id string.
 */
using System.Collections.Generic;
public struct PrizeResult
{
	public PrizeData prizeData;
	public List<HeroData> heroes;
	public string sourceId;
}
