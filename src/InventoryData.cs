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
        Id = id;
        Amount = amount;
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
        Gears = new List<InventoryAmountData>();
        Boosts = new List<InventoryAmountData>();
        Resources = new List<InventoryAmountData>();
    }

    public void AddGear(GearEntry gear)
    {
        Add(Gears, gear.Id, 1);
    }

    public void RemoveGear(GearEntry gear)
    {
        Remove(Gears, gear.Id, 1);
    }

    public void RemoveAllGears()
    {
    }

    public void AddBoost(BoostEntry boost)
    {
        Add(Boosts, boost.Id, 1);
    }

    public void RemoveBoost(BoostEntry boost)
    {
        Remove(Boosts, boost.Id, 1);
    }

    public void RemoveAllBoosts()
    {
    }

    /// <summary>
    /// Resources are keyed by a string id, while gears and boosts are passed as catalog entries.
    /// </summary>
    public void AddResources(string resourceId, int amount)
    {
        Add(Resources, resourceId, amount);
    }

    public void RemoveResources(string resourceId, int amount)
    {
        Remove(Resources, resourceId, amount);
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
        InventoryAmountData item = container.Find(owned => owned.Id == id);
        if (item == null)
        {
            container.Add(new InventoryAmountData(id, amount));
        }
        else
        {
            item.Amount += amount;
        }
    }

    private static void Remove(
        List<InventoryAmountData> container,
        string id,
        int amount)
    {
        InventoryAmountData item = container.Find(owned => owned.Id == id);
        item.Amount -= amount;
        if (item.Amount <= 0)
        {
            container.Remove(item);
        }
    }

    private static void RemoveAll(List<InventoryAmountData> container)
    {
        
    }
}
