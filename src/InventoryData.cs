using System.Collections.Generic;

/// <summary>
/// One id paired with a count; used for gears, boosts and resources alike.
/// </summary>
public class InventoryAmountData
{
    public string Id;
    public int Amount;

    public InventoryAmountData()
    {
        
    }

    public InventoryAmountData(
        string id,
        int amount)
    {

    }
}

/// <summary>
/// Keeps three separate lists, so the same id can appear in more than one of them without clashing.
/// </summary>
public class InventoryData
{
    public List<InventoryAmountData> Gears;
    public List<InventoryAmountData> Boosts;
    public List<InventoryAmountData> Resources;

    public InventoryData()
    {

    }

    public void AddGear(GearEntry gear)
    {

    }

    public void RemoveGear(GearEntry gear)
    {

    }

    public void RemoveAllGears()
    {
    }

    public void AddBoost(BoostEntry boost)
    {

    }

    public void RemoveBoost(BoostEntry boost)
    {

    }

    public void RemoveAllBoosts()
    {
    }

    /// <summary>
    /// Resources are keyed by a string id, while gears and boosts are passed as catalog entries.
    /// </summary>
    public void AddResources(string resourceId, int amount)
    {

    }

    public void RemoveResources(string resourceId, int amount)
    {
    }

    public void RemoveAllResources()
    {
    }

    /// <summary>
    /// Add, Remove and RemoveAll are shared by all three lists; the public methods choose which
    /// list to pass.
    /// </summary>
    private static void Add(
        List<InventoryAmountData> container,
        string id,
        int amount)
    {
        
    }

    private static void Remove(
        List<InventoryAmountData> container,
        string id,
        int amount)
    {
        
    }

    private static void RemoveAll(List<InventoryAmountData> container)
    {
        
    }
}
