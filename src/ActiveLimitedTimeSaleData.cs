/*
 * A running limited-time sale: its id, start and end times, the shop entry, quality and level it
 * overrides, and its sale data.
 */
using System.Xml.XPath;
using UnityEngine;

public class ActiveLimitedTimeSaleData
{
	public string LimitedTimeSaleId;
	public int StartTime;
	public int EndTime;
    public string OverrideShopEntryId;
    public int OverrideQuality;
    public int OverrideLevel;
   	public LimitedTimeSaleData LimitedTimeSale;
}
